namespace Tiger.Utility.DbAccess
{
    /// <summary>
    /// SQL Server 数据库操作对象
    /// </summary>
    public class MSSqlDbExecutor : DbExecutor
    {
        public MSSqlDbExecutor(string connectionString) : base(connectionString)
        {
        }
    }
}
