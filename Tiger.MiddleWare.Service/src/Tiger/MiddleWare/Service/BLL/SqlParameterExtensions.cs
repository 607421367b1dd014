using System;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 参数扩展: setting a parameter's value, null sent as DBNull.
    /// </summary>
    public static class SqlParameterExtensions
    {
        /// <summary>
        /// Sets the parameter's value (DBNull for null).
        /// </summary>
        public static void SetValue(this SqlParameter parameter, object value)
        {
            parameter.Value = value ?? DBNull.Value;
        }
    }
}
