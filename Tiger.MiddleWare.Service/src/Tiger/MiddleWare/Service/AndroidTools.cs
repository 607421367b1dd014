using System.Collections.Specialized;

using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 安卓端请求体解析
    /// </summary>
    public static class AndroidTools
    {
        /// <summary>
        /// 把JSON对象的各字段取为名值集合（嵌套值取其JSON文本）
        /// </summary>
        public static NameValueCollection GetPostBody(string json)
        {
            NameValueCollection values = new NameValueCollection();
            if (string.IsNullOrWhiteSpace(json))
            {
                return values;
            }
            foreach (JProperty property in JObject.Parse(json).Properties())
            {
                values[property.Name] = property.Value.Type == JTokenType.String ? (string)property.Value : property.Value.ToString(Newtonsoft.Json.Formatting.None);
            }
            return values;
        }
    }
}
