using System.Data;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 数据库锁定: opens a transaction on the database that stays open while the process runs,
    /// so the database is held by this service.
    /// </summary>
    public class DatabaseWriter
    {
        private SqlConnection _connection;

        private IDbTransaction _transaction;

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        public void ExecuteInTransaction()
        {
            _connection = new SqlConnection(ConnectionString);
            _connection.Open();
            _transaction = _connection.BeginTransaction();
        }
    }
}
