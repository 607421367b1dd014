using System.Data;
using System.Text;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 数据帮助: serializing a result list and reading a query.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// The value as UTF-8 JSON bytes (the form the other POS data calls hand back).
        /// </summary>
        public static byte[] SerializeObject(object value)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// Runs the query on the open connection with the parameters ConnectionManager holds for it
        /// and returns its reader; connectionKey names the database the connection was opened for
        /// and is not needed to run it.
        /// </summary>
        public static IDataReader ReadDataReader(string connectionKey, IDbConnection connection, string sql)
        {
            return GlobalHelper._Global.ExecuteReader(connection, sql, ConnectionManager.GetParameters(connection));
        }
    }
}
