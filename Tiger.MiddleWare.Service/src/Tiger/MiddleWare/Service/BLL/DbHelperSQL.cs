using System;
using System.Data;
using System.Data.SqlClient;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// SQL Server 存储过程调用 on a connection string the caller gives (the "new database" calls
    /// of ElementaryHelper); the work is done by SqlClient and Tiger.Utility's MSSqlDbExecutor.
    /// </summary>
    internal static class DbHelperSQL
    {
        /// <summary>
        /// Runs the stored procedure with the parameters' names and values; returns the rows
        /// affected.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string procedureName, params IDataParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(procedureName, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                foreach (IDataParameter parameter in parameters)
                {
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                }
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the command and returns its result tables.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, CommandType commandType, string commandText, params IDbDataParameter[] parameters)
        {
            using (MSSqlDbExecutor executor = new MSSqlDbExecutor(connectionString))
            {
                return executor.ExecuteDataSet(commandType, commandText, parameters);
            }
        }
    }
}
