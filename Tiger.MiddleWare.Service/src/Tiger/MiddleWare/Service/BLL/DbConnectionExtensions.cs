using System.Data;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 连接扩展: opening a connection that may already be open.
    /// </summary>
    public static class DbConnectionExtensions
    {
        /// <summary>
        /// Opens the connection unless it is open already.
        /// </summary>
        public static void OpenIfClosed(this IDbConnection connection)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        /// <summary>
        /// Opens the connection (a local database connection) unless it is open already.
        /// </summary>
        public static void OpenLocalConnection(this IDbConnection connection)
        {
            OpenIfClosed(connection);
        }

        /// <summary>
        /// A new (closed) connection of the executor.
        /// </summary>
        public static IDbConnection GetDbConnection(this DbExecutor executor)
        {
            return executor.GetConnection();
        }
    }
}
