namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 数据库类型. The files name SQL Server in several ways (MSSQL, SQLSERVER, MsSqlServer,
    /// SqlServer, Sqlserver, SqlServer2005); they are one kind, the default 0.
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// SQL Server
        /// </summary>
        MSSQL = 0,
        SQLSERVER = 0,
        MsSqlServer = 0,
        SqlServer = 0,
        Sqlserver = 0,
        SqlServer2005 = 0,

        /// <summary>
        /// SQLite
        /// </summary>
        SQLITE = 1,

        /// <summary>
        /// Oracle
        /// </summary>
        ORACLE = 2,

        /// <summary>
        /// 代理方式（经HTTP由远程服务执行）
        /// </summary>
        Agent = 3
    }
}
