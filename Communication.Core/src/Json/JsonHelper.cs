/*
 * Wraps Json.NET serialization for the project. ToJson passes a lazily created converter array
 * that writes DateTime values in the pattern yyyy-MM-dd HH:mm:ss. Both GetObject overloads call
 * Json.NET without that converter, so parsing uses its default date handling.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Communication.Core.Json
{
    /// <summary>
    /// Json.NET。
    /// JSON格式化熟悉操作封装。
    /// (DateTime类型采用时间格式yyyy-mm-dd HH:mm:ss)
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Created on the first access through Converter and reused by every later ToJson call.
        /// </summary>
        private static JsonConverter[] converter;
        private static JsonConverter[] Converter
        {
            get
            {
                if (converter == null)
                {
                    IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
                    // This pattern gives a four-digit year, a two-digit month and day, and 24-hour
                    // time, with no fractional seconds or time zone.
                    dateTimeConverter.DateTimeFormat= "yyyy-MM-dd HH:mm:ss";
                    converter = new JsonConverter[] { dateTimeConverter };
                }
                return converter;
            }
        }

        /// <summary>
        /// 把对象序列化为JSON字符串。
        /// </summary>
        /// <param name="obj">需要序列化的对象实例。</param>
        /// <returns>对象序列化后的JSON字符串。</returns>
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                // A null object yields an empty string rather than the JSON literal null.
                return string.Empty;
            }
            return JsonConvert.SerializeObject(obj,Converter);
        }

        /// <summary>
        /// 把JSON字符串转换为对象。
        /// </summary>
        /// <typeparam name="T">对象类型。</typeparam>
        /// <param name="json">属性的JSON字符串。</param>
        /// <returns>返回指定类型的对象实例。</returns>
        public static T GetObject<T>(string json)
        {
            // No converters are passed here, so dates are parsed with Json.NET's defaults rather
            // than the fixed pattern used by ToJson.
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 把JSON字符串装化为指定类型的对象。
        /// </summary>
        /// <param name="json">属性的JSON字符串。</param>
        /// <param name="type">对象类型。</param>
        /// <returns>返回指定类型的对象实例。</returns>
        public static object GetObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}
