namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 字符串帮助: the empty-argument test of the brand and supplier helpers.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True when the value is null, DBNull or blank text.
        /// </summary>
        public static bool IsInvalid(object value)
        {
            return value == null || value == System.DBNull.Value || string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
