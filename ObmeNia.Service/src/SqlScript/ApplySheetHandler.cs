namespace ObmeNia.Service.SqlScript
{
    /// <summary>
    /// SQL of the requisition sheets (wh_apply); the callers fill in the escaped values.
    /// </summary>
    public static class ApplySheetHandler
    {
        /// <summary>
        /// Voids a sheet: {0} sheet number.
        /// </summary>
        public const string HandleFinaRDeleteById = "update wh_apply set approve_flag = 'X' where sheet_no = '{0}'";
    }
}
