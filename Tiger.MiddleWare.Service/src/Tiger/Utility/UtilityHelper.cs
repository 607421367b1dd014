using System.Collections.Generic;

using Newtonsoft.Json;

namespace Tiger.Utility
{
    /// <summary>
    /// 请求参数解析与JSON输出
    /// </summary>
    public static class UtilityHelper
    {
        /// <summary>
        /// 解析 "a=1&amp;b=2" 形式的参数串为字典（值已解码时原样保留）；没有的键取值时抛出 KeyNotFoundException
        /// </summary>
        public static Dictionary<string, string> urlPathParse(string parameters)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in (parameters ?? "").Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int index = pair.IndexOf('=');
                if (index < 0)
                {
                    values[pair] = "";
                }
                else
                {
                    values[pair.Substring(0, index)] = pair.Substring(index + 1);
                }
            }
            return values;
        }

        /// <summary>
        /// 对象转JSON文本
        /// </summary>
        public static string JsonSerializer(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
