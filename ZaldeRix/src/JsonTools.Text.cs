using System;
using System.Collections.Specialized;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZaldeRix
{
    /// <summary>
    /// 对象与JSON文本、请求体与名值集合的转换
    /// </summary>
    public partial class JsonTools
    {
        /// <summary>
        /// 对象转JSON文本
        /// </summary>
        public static string ObjectToText(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 异常转为可放入JSON的错误信息
        /// </summary>
        public static string ToParseJson(Exception ex)
        {
            return ex.Message;
        }

        /// <summary>
        /// POST的JSON对象转为名值集合（嵌套值取其JSON文本）
        /// </summary>
        public static NameValueCollection JsonMethodPostDataToTable(string json)
        {
            NameValueCollection values = new NameValueCollection();
            if (string.IsNullOrWhiteSpace(json))
            {
                return values;
            }
            foreach (JProperty property in JObject.Parse(json).Properties())
            {
                values[property.Name] = property.Value.Type == JTokenType.String ? (string)property.Value : property.Value.ToString(Formatting.None);
            }
            return values;
        }
    }
}
