using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// JSON与动态对象互转
    /// </summary>
    public static class TigerJsonTools
    {
        /// <summary>
        /// JSON文本转为动态对象（成员按JSON名称访问）
        /// </summary>
        public static dynamic from_Json(string json)
        {
            return JsonConvert.DeserializeObject(json);
        }

        /// <summary>
        /// 对象转JSON文本
        /// </summary>
        public static string to_Json(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
