namespace Tiger.DataAccessEx.Build
{
    /// <summary>
    /// OEM settings names. The OEM table is not part of this source; a member's value is its own
    /// name, so a setting written and read under that name still meets.
    /// </summary>
    public static class ProcessOEMcode
    {
        /// <summary>
        /// appSettings key of the SQL Server connection string, and the "DBType" value that selects
        /// the agent (long connection) helper.
        /// </summary>
        public static readonly string SQLLongConType = "SQLLongConType";
    }
}
