using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 小程序接口的统一返回：{ success, message, data }
    /// </summary>
    public static class ServiceUtility
    {
        /// <summary>
        /// 组成返回JSON
        /// </summary>
        public static string SetServiceResult(bool success, string message, object data = null)
        {
            return JsonConvert.SerializeObject(new { success = success, message = message, data = data });
        }

        /// <summary>
        /// 查询结果作为成功返回的数据
        /// </summary>
        public static string SetServiceResult(object data)
        {
            return SetServiceResult(true, "OK", data);
        }

        /// <summary>
        /// 输出返回JSON
        /// </summary>
        public static string OutputObject(string jsonData)
        {
            return jsonData;
        }

        /// <summary>
        /// 文本为空
        /// </summary>
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
