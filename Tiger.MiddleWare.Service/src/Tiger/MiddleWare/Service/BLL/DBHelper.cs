using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 数据库帮助: connection and reader calls the item and element helpers make (SqlHelperBase's
    /// calls under the names these helpers use).
    /// </summary>
    public static class DBHelper
    {
        /// <summary>
        /// A new (closed) connection to the inventory database, the service's database.
        /// </summary>
        public static IDbConnection DBInventory(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return SqlHelperBase.GetConnection(global);
        }

        /// <summary>
        /// Opens the connection unless it is open already.
        /// </summary>
        public static void DBOpenConnection(IDbConnection connection)
        {
            connection.OpenIfClosed();
        }

        /// <summary>
        /// Runs the query on the open connection and returns its reader.
        /// </summary>
        public static IDataReader getSQLing(Tiger.MiddleWare.Business.GlobalHelper global, IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return SqlHelperBase.ExecuteReader(global, connection, sql, parameters);
        }

        /// <summary>
        /// Closes the reader unless it is null or closed.
        /// </summary>
        public static void CloseDataReader(IDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                reader.Close();
            }
        }
    }
}
