using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 接口通配请求解析: the request headers and body of a forwarded call as one JSON object.
    /// </summary>
    public static class ActionResolver
    {
        /// <summary>
        /// 请求转为动作: the header values by name, the body under "data".
        /// </summary>
        public static JObject ConvertHttpJosn2Action(string req_sn, string req_order_sn, string order_sn, string action_name, string version, string token, string ip_addr, string client, string platform, string data)
        {
            return new JObject
            {
                { "req_sn", req_sn }, { "req_order_sn", req_order_sn }, { "order_sn", order_sn }, { "action_name", action_name },
                { "version", version }, { "token", token }, { "ip_addr", ip_addr }, { "client", client }, { "platform", platform }, { "data", data }
            };
        }
    }
}
