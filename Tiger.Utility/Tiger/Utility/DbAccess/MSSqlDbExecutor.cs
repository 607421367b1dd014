using System.Data;

namespace Tiger.Utility.DbAccess
{
    /// <summary>
    /// SQL Server 数据库操作对象. Besides the DbExecutor members it answers to the other names the
    /// callers use for the same operations.
    /// </summary>
    public class MSSqlDbExecutor : DbExecutor
    {
        public MSSqlDbExecutor(string connectionString) : base(connectionString)
        {
        }

        public IDbConnection GetDbConnection()
        {
            return GetConnection();
        }

        public IDbConnection CreateConnection()
        {
            return GetConnection();
        }

        /// <summary>
        /// 新建并打开一个连接，由调用者释放
        /// </summary>
        public IDbConnection OpenConnection()
        {
            IDbConnection conn = GetConnection();
            conn.Open();
            return conn;
        }

        public IDataReader GetDataReader(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteReader(connection, commandText, parameters);
        }

        public IDataReader ExecuteDataReader(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteReader(connection, commandText, parameters);
        }

        public IDataReader ReadSql(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteReader(connection, commandText, parameters);
        }

        public IDataReader ExecDataReader(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteReader(connection, commandText, parameters);
        }

        public int ExecSql(string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteNonQuery(commandText, parameters);
        }

        public DataSet ExecDataSet(string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteDataSet(commandText, parameters);
        }

        public DataSet ExecDataSet(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteDataSet(connection, commandText, parameters);
        }
    }
}
