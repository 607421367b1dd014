using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// SQL 帮助: the database calls of the item in/out helpers, handed on to the business
    /// GlobalHelper's database executor (a text without blanks runs as a stored procedure).
    /// </summary>
    public static class SqlHelperBase
    {
        /// <summary>
        /// A new (closed) connection to the service's database.
        /// </summary>
        public static IDbConnection GetConnection(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return global.GetConnection();
        }

        /// <summary>
        /// Starts a transaction on a new open connection.
        /// </summary>
        public static IDbTransaction beginTransaction(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return global.BeginTransaction();
        }

        /// <summary>
        /// Runs the query over the connection (opened if closed) and returns its reader.
        /// </summary>
        public static IDataReader ExecuteReader(Tiger.MiddleWare.Business.GlobalHelper global, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            connection.OpenIfClosed();
            return global.ExecuteReader(connection, sql, parameters ?? new IDbDataParameter[0]);
        }

        /// <summary>
        /// The query's first value.
        /// </summary>
        public static object ExecuteScalar(Tiger.MiddleWare.Business.GlobalHelper global, string sql, params IDbDataParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteScalar(sql, parameters ?? new IDbDataParameter[0]);
        }

        /// <summary>
        /// The query's first value, run in the transaction.
        /// </summary>
        public static object ExecuteScalar(Tiger.MiddleWare.Business.GlobalHelper global, IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteScalar(transaction, sql, parameters ?? new IDbDataParameter[0]);
        }

        /// <summary>
        /// Runs the statement in the transaction; returns the rows affected.
        /// </summary>
        public static int ExecuteNonQuery(Tiger.MiddleWare.Business.GlobalHelper global, IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteNonQuery(transaction, sql, parameters ?? new IDbDataParameter[0]);
        }

        /// <summary>
        /// The query's result set, run in the transaction.
        /// </summary>
        public static DataSet ExecuteDataset(Tiger.MiddleWare.Business.GlobalHelper global, IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteDataSet(transaction, sql, parameters ?? new IDbDataParameter[0]);
        }
    }
}
