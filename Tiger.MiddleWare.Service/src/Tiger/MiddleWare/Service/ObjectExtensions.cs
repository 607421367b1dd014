using System;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 对象扩展方法: the object helpers the service code calls on any value (JSON text, empty test).
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// The value as JSON text.
        /// </summary>
        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// True when the value is null or its text is empty.
        /// </summary>
        public static bool IsNullOrEmpty(this object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Length == 0;
        }

        /// <summary>
        /// True when the text is null, empty or only white space.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// The JSON text read into a T (ZaldeRix.JsonTools.JavaJsonToObject).
        /// </summary>
        public static T JavaJsonToObject<T>(this string json)
        {
            return ZaldeRix.JsonTools.JavaJsonToObject<T>(json);
        }

        /// <summary>
        /// The enum member of type T named by the text (case ignored).
        /// </summary>
        public static T ToEnumType<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
