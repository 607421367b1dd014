using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 进销存数据库访问: the connection and command calls of the sale-sheet helpers (the same calls
    /// as SqlHelperBase, under the names these helpers use).
    /// </summary>
    public static class JxSql
    {
        /// <summary>
        /// A new (closed) connection to the service's database.
        /// </summary>
        public static IDbConnection CreateConnection(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return SqlHelperBase.GetConnection(global);
        }

        /// <summary>
        /// Opens the connection unless it is open already.
        /// </summary>
        public static void ConOpen(IDbConnection connection)
        {
            connection.OpenIfClosed();
        }

        /// <summary>
        /// The query's result set, read over the open connection.
        /// </summary>
        public static DataSet ExecuteDataset(Tiger.MiddleWare.Business.GlobalHelper global, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteDataSet(connection, sql, parameters ?? new IDbDataParameter[0]);
        }

        /// <summary>
        /// The query's first value, run in the transaction.
        /// </summary>
        public static object ExecuteScalar(Tiger.MiddleWare.Business.GlobalHelper global, IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return SqlHelperBase.ExecuteScalar(global, transaction, sql, parameters);
        }

        /// <summary>
        /// Runs the statement in the transaction; returns the rows affected.
        /// </summary>
        public static int ExecuteNonquery(Tiger.MiddleWare.Business.GlobalHelper global, IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return SqlHelperBase.ExecuteNonQuery(global, transaction, sql, parameters);
        }
    }
}
