using System;
using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 数据读取扩展: the column reads the stored-value card helpers call on an IDataReader.
    /// </summary>
    public static class DataReaderExtensions
    {
        /// <summary>
        /// The column's text, or null when it is DBNull.
        /// </summary>
        public static string GetStringOrNull(this IDataReader reader, int i)
        {
            return reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i));
        }

        /// <summary>
        /// The column converted to T, or default(T) when it is DBNull.
        /// </summary>
        public static T GetValueOrDefault<T>(this IDataReader reader, int i)
        {
            if (reader.IsDBNull(i))
            {
                return default(T);
            }
            object value = reader.GetValue(i);
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The column's value as read (a number, or a date for the date columns), 0 when it is
        /// DBNull; typed dynamic because the callers store it into decimal and DateTime members.
        /// </summary>
        public static dynamic GetFieldInt32(this IDataReader reader, int i)
        {
            if (reader.IsDBNull(i))
            {
                return 0;
            }
            object value = reader.GetValue(i);
            if (value is DateTime)
            {
                return value;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The model filled from the reader's current row (CommonHelper.ConvertToModel); a struct
        /// comes back as a filled copy.
        /// </summary>
        public static T Set<T>(this T model, IDataReader reader)
        {
            return (T)CommonHelper.ConvertToModel(model, reader);
        }

        /// <summary>
        /// The model filled from the row (CommonHelper.ConvertToModel).
        /// </summary>
        public static object GetEntity(this object model, DataRow row)
        {
            return CommonHelper.ConvertToModel(model, row);
        }

        /// <summary>
        /// The model filled from the row (CommonHelper.ConvertToModel).
        /// </summary>
        public static object FillObject(this object model, DataRow row)
        {
            return CommonHelper.ConvertToModel(model, row);
        }
    }
}
