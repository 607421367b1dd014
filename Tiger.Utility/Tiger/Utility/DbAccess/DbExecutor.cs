using System;
using System.Data;
using System.Data.SqlClient;

namespace Tiger.Utility.DbAccess
{
    /// <summary>
    /// 数据库操作对象: runs commands against SQL Server through SqlClient. A command text without
    /// white space is run as a stored procedure, any other text as SQL.
    /// </summary>
    public class DbExecutor : IDisposable
    {
        private readonly string _connectionString;

        private readonly IDbConnection _connection;

        private IDbTransaction _transaction;

        /// <summary>
        /// 存储过程名前缀 (empty: the login's default schema)
        /// </summary>
        public static readonly string Tag = "";

        /// <summary>
        /// 存储过程所在架构前缀 (empty: the login's default schema)
        /// </summary>
        public static readonly string Namespace = "";

        public DbExecutor(string connectionString)
        {
            _connectionString = connectionString;
            // Throws here for a connection string of the wrong form.
            _connection = new SqlConnection(connectionString);
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        /// <summary>
        /// 本对象的数据库连接
        /// </summary>
        public IDbConnection DBConnection
        {
            get { return _connection; }
        }

        /// <summary>
        /// 新建一个未打开的连接，由调用者释放
        /// </summary>
        public virtual IDbConnection GetConnection()
        {
            return new SqlConnection(_connectionString);
        }

        /// <summary>
        /// 测试能否打开数据库连接
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                using (IDbConnection conn = GetConnection())
                {
                    conn.Open();
                    return conn.State == ConnectionState.Open;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 在新打开的连接上开始一个事务
        /// </summary>
        public IDbTransaction GetTransaction()
        {
            IDbConnection conn = GetConnection();
            conn.Open();
            return conn.BeginTransaction();
        }

        /// <summary>
        /// 开始本对象的事务: until it is committed or rolled back (here or by its holder), the commands run
        /// without a transaction argument run in it.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            _transaction = GetTransaction();
            return _transaction;
        }

        public void CommitTransaction()
        {
            EndTransaction(true);
        }

        public void RollbackTransaction()
        {
            EndTransaction(false);
        }

        private void EndTransaction(bool commit)
        {
            if (_transaction == null)
            {
                return;
            }
            IDbConnection conn = _transaction.Connection;
            if (commit)
            {
                _transaction.Commit();
            }
            else
            {
                _transaction.Rollback();
            }
            _transaction = null;
            conn.Dispose();
        }

        /// <summary>
        /// 生成输入参数
        /// </summary>
        public IDbDataParameter MakeInParam(string paramName, SqlDbType dbType, int size, object value)
        {
            SqlParameter param = size > 0 ? new SqlParameter(paramName, dbType, size) : new SqlParameter(paramName, dbType);
            param.Direction = ParameterDirection.Input;
            param.Value = value ?? DBNull.Value;
            return param;
        }

        public int ExecuteNonQuery(string commandText, params IDbDataParameter[] parameters)
        {
            if (_transaction != null && _transaction.Connection != null)
            {
                return ExecuteNonQuery(_transaction, commandText, parameters);
            }
            using (IDbConnection conn = GetConnection())
            {
                conn.Open();
                return CreateCommand(conn, null, commandText, parameters).ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(IDbTransaction transaction, string commandText, params IDbDataParameter[] parameters)
        {
            if (transaction == null)
            {
                using (IDbConnection conn = GetConnection())
                {
                    return ExecuteNonQuery(conn, commandText, parameters);
                }
            }
            return CreateCommand(transaction.Connection, transaction, commandText, parameters).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs on the caller's connection, opening it if it is not open yet.
        /// </summary>
        public int ExecuteNonQuery(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return CreateCommand(connection, null, commandText, parameters).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs on the caller's connection, opening it if it is not open yet.
        /// </summary>
        public object ExecuteScalar(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return CreateCommand(connection, null, commandText, parameters).ExecuteScalar();
        }

        /// <summary>
        /// 执行并记录一个动作(存储过程或SQL)
        /// </summary>
        public int ExcuteAdaptiveAction(string commandText, IDbDataParameter[] parameters)
        {
            return ExecuteNonQuery(commandText, parameters);
        }

        public object ExecuteScalar(string commandText, params IDbDataParameter[] parameters)
        {
            if (_transaction != null && _transaction.Connection != null)
            {
                return ExecuteScalar(_transaction, commandText, parameters);
            }
            using (IDbConnection conn = GetConnection())
            {
                conn.Open();
                return CreateCommand(conn, null, commandText, parameters).ExecuteScalar();
            }
        }

        public object ExecuteScalar(IDbTransaction transaction, string commandText, params IDbDataParameter[] parameters)
        {
            if (transaction == null)
            {
                using (IDbConnection conn = GetConnection())
                {
                    return ExecuteScalar(conn, commandText, parameters);
                }
            }
            return CreateCommand(transaction.Connection, transaction, commandText, parameters).ExecuteScalar();
        }

        public DataSet ExecuteDataSet(string commandText, params IDbDataParameter[] parameters)
        {
            if (_transaction != null && _transaction.Connection != null)
            {
                return ExecuteDataSet(_transaction, commandText, parameters);
            }
            using (IDbConnection conn = GetConnection())
            {
                return ExecuteDataSet(conn, commandText, parameters);
            }
        }

        public DataSet ExecuteDataSet(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            return Fill(CreateCommand(connection, null, commandText, parameters));
        }

        public DataSet ExecuteDataSet(IDbTransaction transaction, string commandText, params IDbDataParameter[] parameters)
        {
            if (transaction == null)
            {
                using (IDbConnection conn = GetConnection())
                {
                    return ExecuteDataSet(conn, commandText, parameters);
                }
            }
            return Fill(CreateCommand(transaction.Connection, transaction, commandText, parameters));
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText, params IDbDataParameter[] parameters)
        {
            using (IDbConnection conn = GetConnection())
            {
                IDbCommand command = CreateCommand(conn, null, commandText, parameters);
                command.CommandType = commandType;
                return Fill(command);
            }
        }

        public DataSet ExecuteDataset(string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteDataSet(commandText, parameters);
        }

        /// <summary>
        /// 读取数据，读取器关闭时连接随之关闭
        /// </summary>
        public IDataReader ExecuteReader(string commandText, params IDbDataParameter[] parameters)
        {
            if (_transaction != null && _transaction.Connection != null)
            {
                return ExecuteReader(_transaction, commandText, parameters);
            }
            IDbConnection conn = GetConnection();
            conn.Open();
            return CreateCommand(conn, null, commandText, parameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public IDataReader ExecuteDataReader(string commandText, params IDbDataParameter[] parameters)
        {
            return ExecuteReader(commandText, parameters);
        }

        public IDataReader ExecuteReader(IDbConnection connection, string commandText, params IDbDataParameter[] parameters)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return CreateCommand(connection, null, commandText, parameters).ExecuteReader();
        }

        public IDataReader ExecuteReader(IDbTransaction transaction, string commandText, params IDbDataParameter[] parameters)
        {
            if (transaction == null)
            {
                IDbConnection conn = GetConnection();
                conn.Open();
                return CreateCommand(conn, null, commandText, parameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            return CreateCommand(transaction.Connection, transaction, commandText, parameters).ExecuteReader();
        }

        public void Dispose()
        {
            RollbackTransaction();
            _connection.Dispose();
        }

        private static DataSet Fill(IDbCommand command)
        {
            DataSet ds = new DataSet();
            new SqlDataAdapter((SqlCommand)command).Fill(ds);
            return ds;
        }

        private static IDbCommand CreateCommand(IDbConnection connection, IDbTransaction transaction, string commandText, IDbDataParameter[] parameters)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = commandText;
            command.CommandType = commandText.IndexOfAny(new[] { ' ', '\t', '\r', '\n' }) < 0 ? CommandType.StoredProcedure : CommandType.Text;
            if (parameters != null)
            {
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }
    }
}
