using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 全局：数据库直连的辅助方法与运行模式
    /// </summary>
    public static partial class GlobalHelper
    {
        /// <summary>
        /// 运行模式（0 为正常运行）
        /// </summary>
        public static int RunMode;

        /// <summary>
        /// 是否使用新库（前置平台库）；未启用时业务走产品库 dbExecutor
        /// </summary>
        public static bool useNewDb;

        /// <summary>
        /// 新库的连接字符串（新库即本服务的产品库）
        /// </summary>
        public static string GetNewConnectionDB()
        {
            return _Global.ConnectionString;
        }

        /// <summary>
        /// 前置平台库的连接字符串：按公司类型建好的连接串原样使用
        /// </summary>
        public static string GetNewConnectionFLTDB(string connectionString)
        {
            return connectionString;
        }

        /// <summary>
        /// 产品数据库的执行器
        /// </summary>
        public static Tiger.Utility.DbAccess.DbExecutor dbExecutor
        {
            get { return _Global.GetDBHelper(); }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        public static string WriteLog(Tiger.MiddleWare.Business.GlobalHelper global, string title, string msg)
        {
            return global.WriteLog(title, msg);
        }

        /// <summary>
        /// 按连接字符串建立（未打开的）数据库连接
        /// </summary>
        public static IDbConnection GetConnect(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        public static void Open(IDbConnection connection)
        {
            connection.Open();
        }

        /// <summary>
        /// 在已打开的连接上执行查询
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, IDbConnection connection, string sql)
        {
            DataSet data = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(sql, (SqlConnection)connection)))
            {
                adapter.Fill(data);
            }
            return data;
        }

        /// <summary>
        /// 带参数执行语句，返回影响行数
        /// </summary>
        public static int ExecuteSql(string connectionString, string sql, List<SqlParameter> parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters.ToArray());
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQL 文本中的单引号转义
        /// </summary>
        public static string CheckStr(string text)
        {
            return (text ?? "").Replace("'", "''");
        }
    }
}
