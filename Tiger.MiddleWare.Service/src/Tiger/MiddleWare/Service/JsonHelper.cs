using System.Collections.Specialized;

using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// JSON/表单取值辅助
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 取表单字段的值，字段不存在时返回空字符串
        /// </summary>
        public static string GetValue(NameValueCollection values, string key)
        {
            return values[key] ?? "";
        }

        /// <summary>
        /// 按对象的实际类型序列化为JSON
        /// </summary>
        public static string JsonSerializerBySpecifiedType(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
