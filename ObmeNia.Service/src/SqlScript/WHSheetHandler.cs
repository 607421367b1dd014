namespace ObmeNia.Service.SqlScript
{
    /// <summary>
    /// SQL of the stock-in sheets (wh_inout); the callers fill in the escaped values.
    /// </summary>
    public static class WHSheetHandler
    {
        /// <summary>
        /// Approves a sheet: {0} sheet number, {1} approver, {2} approve flag.
        /// </summary>
        public const string HandleinApprove = "update wh_inout set approve_id = '{1}', approve_flag = '{2}' where sheet_no = '{0}'";

        /// <summary>
        /// Voids a sheet: {0} sheet number.
        /// </summary>
        public const string HandleFinaDeleteById = "update wh_inout set approve_flag = 'X' where sheet_no = '{0}'";
    }
}
