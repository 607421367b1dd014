using System;
using System.Data;
using System.Data.SqlClient;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 可序列化的SQL参数（SqlParameter 本身不能随指令传递）
    /// </summary>
    [Serializable]
    public class SqlParameterBase
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public SqlDbType SqlDbType { get; set; }

        /// <summary>
        /// 方向
        /// </summary>
        public ParameterDirection Direction { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// SqlParameter转SqlParameterBase
        /// </summary>
        public static SqlParameterBase FromSqlParameter(SqlParameter p)
        {
            return new SqlParameterBase()
            {
                ParameterName = p.ParameterName,
                Value = p.Value,
                SqlDbType = p.SqlDbType,
                Direction = p.Direction,
                Size = p.Size
            };
        }

        /// <summary>
        /// SqlParameterBase转SqlParameter
        /// </summary>
        public static SqlParameter ToSqlParameter(SqlParameterBase p)
        {
            return p.ToSqlParameter();
        }

        /// <summary>
        /// 转为SqlParameter
        /// </summary>
        public SqlParameter ToSqlParameter()
        {
            return new SqlParameter(ParameterName, SqlDbType, Size)
            {
                Direction = Direction,
                Value = Value
            };
        }
    }
}
