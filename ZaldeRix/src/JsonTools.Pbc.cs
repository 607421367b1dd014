using Newtonsoft.Json;

namespace ZaldeRix
{
    public partial class JsonTools
    {
        /// <summary>
        /// 中间件结果转给 POS 客户端的 JSON 文本
        /// </summary>
        public static string MiddleToPBCJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
