using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 序列化: the JSON text of the sale sheets handed to the POS.
    /// </summary>
    public static class SerializeHelper
    {
        /// <summary>
        /// The value as JSON text.
        /// </summary>
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
