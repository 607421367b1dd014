using System.Data;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Service.DAL
{
    /// <summary>
    /// Runs commands on the product database of the service's business GlobalHelper.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// A new, not yet opened connection to the product database; the caller disposes it.
        /// </summary>
        public static IDbConnection GetConnection(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return global.GetDBHelper().GetConnection();
        }

        public static void Open(IDbConnection conn)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// Runs a stored procedure (or SQL text) on the open connection and returns its reader.
        /// </summary>
        public static IDataReader ExecuteReader(Tiger.MiddleWare.Business.GlobalHelper global, IDbConnection conn, string commandText, params SqlParameter[] parameters)
        {
            return global.GetDBHelper().ExecuteReader(conn, commandText, parameters);
        }

        /// <summary>
        /// Runs a stored procedure on a new connection to the given database and returns the first
        /// column of the first row (null when there is no row).
        /// </summary>
        public static object ExecuteScalar(string connectionString, string procedureName, SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(procedureName, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
