using System;
using System.Collections.Generic;
using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 连接管理: binds a connection to the calling thread; the condition values that EntityHelper
    /// puts into a query from then on are kept as parameters of that connection and go with the
    /// query that DataHelper.ReadDataReader runs on it.
    /// </summary>
    internal static class ConnectionManager
    {
        [ThreadStatic]
        private static IDbConnection boundConnection;

        [ThreadStatic]
        private static List<IDbDataParameter> boundParameters;

        /// <summary>
        /// Binds the connection to this thread with no parameters yet.
        /// </summary>
        public static void BindConnection(IDbConnection connection)
        {
            boundConnection = connection;
            boundParameters = new List<IDbDataParameter>();
        }

        /// <summary>
        /// Adds the value as the next parameter of the bound connection; returns its name.
        /// </summary>
        internal static string AddParameter(object value)
        {
            string name = "@p" + boundParameters.Count;
            boundParameters.Add(GlobalHelper._Global.CreateParameter(name, value));
            return name;
        }

        /// <summary>
        /// The parameters added for the connection (none when it is not the bound one).
        /// </summary>
        internal static IDbDataParameter[] GetParameters(IDbConnection connection)
        {
            if (connection == null || connection != boundConnection || boundParameters == null)
            {
                return new IDbDataParameter[0];
            }
            return boundParameters.ToArray();
        }
    }
}
