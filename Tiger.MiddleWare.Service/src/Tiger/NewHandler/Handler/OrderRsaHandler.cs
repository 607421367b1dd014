using System.Collections.Generic;
using Newtonsoft.Json;
using Tiger.MiddleWare.Service;
using Tiger.NewHandler.Tools;

namespace Tiger.NewHandler.Handler
{
    /// <summary>
    /// 订单加密处理: the action value is the system option order_rsa_action; the orders of a Tiger
    /// number come from the server at the address of the system option order_rsa_url.
    /// </summary>
    public static class OrderRsaHandler
    {
        /// <summary>
        /// 订单加密处理的动作值 (0 when the option is missing or not a number)
        /// </summary>
        public static int Action
        {
            get
            {
                int action;
                int.TryParse(GlobalHelper._Global.GetSysOptionValue("order_rsa_action", "0"), out action);
                return action;
            }
        }

        /// <summary>
        /// 取订单: at most take orders of the Tiger number; none when no address is set.
        /// </summary>
        public static IEnumerable<string> GetOrder(string tigerNo, int take)
        {
            string message = "";
            string reply = HandlerRequest.Post("order_rsa_url", "GetOrder", new { tigerNo, take }, ref message);
            return reply == null ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(reply);
        }
    }
}
