/*
 * Keeps one process-wide SQL Server executor that callers replace through SetSqlConnection and
 * read through GetSqlHandler or GetDbExecutor. A new connection string replaces it only after a
 * successful connection test, so a failed switch keeps the old executor.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Business.DBAccessHelper
{
    public class MSSQLHandler
    {
        /// <summary>
        /// Null until the first successful SetSqlConnection, so both getters return null before
        /// then.
        /// </summary>
        private static MSSqlDbExecutor _SqlHandler;

        public static bool SetSqlConnection(string connectionString, ref Message message)
        {
            try
            {
                MSSqlDbExecutor _SqlTemp = new MSSqlDbExecutor(connectionString);
                if (_SqlTemp.TestConnection())
                {
                    // The previous executor's connection is closed and disposed before the swap.
                    if (_SqlHandler != null)
                    {
                        _SqlHandler.GetConnection().Close();
                        _SqlHandler.GetConnection().Dispose();
                    }

                    _SqlHandler = _SqlTemp;

                    return true;
                }

                // Only the rejected candidate's connection is released.
                _SqlTemp.GetConnection().Dispose();
                message.Append("数据库连接失败！");
            }
            catch (Exception e)
            {
                // The shared executor is only assigned at the end of the success path, so on an
                // exception it stays as before.
                message.Append("数据库连接异常：" + e.ToString());
            }
            return false;
        }

        public static MSSqlDbExecutor GetSqlHandler()
        {
            return _SqlHandler;
        }

        /// <summary>
        /// The shared executor, as GetSqlHandler gives it.
        /// </summary>
        public static MSSqlDbExecutor GetDbExecutor()
        {
            return _SqlHandler;
        }
        /// <summary>
        /// 获取一个临时数据库操作对象
        /// 使用完后需手动释放(dna.GetConnection().Dispose())
        /// </summary>
        public MSSqlDbExecutor GetTemporarySqlHandler(string sqlconnectionString, ref  bool state, ref string message )
        {
            try
            {
                // No connection test happens here, so true only means the executor was
                // constructed.
                state = true;
                return new MSSqlDbExecutor(sqlconnectionString);

            }
            catch (Exception e)
            {
                state = false;
                message = "数据库连接异常：" + e.ToString();
                return null;
            }

        }
    }
}
