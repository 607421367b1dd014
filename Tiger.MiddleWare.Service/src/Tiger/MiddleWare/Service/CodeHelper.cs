using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 返回数据格式化
    /// </summary>
    public static class CodeHelper
    {
        /// <summary>
        /// 把JSON文本整理为紧凑格式（去掉空白与换行）
        /// </summary>
        public static string FormatJsonData(string json)
        {
            return JToken.Parse(json).ToString(Formatting.None);
        }
    }
}
