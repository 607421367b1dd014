using Newtonsoft.Json.Linq;
using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 平板客户端公共功能: goods data, orders and the WeChat face devices come from the tablet
    /// server at the address of the system option tablet_url, which answers with Success, Datas and Msg.
    /// </summary>
    public static class CommonFunc
    {
        private const string AddressOption = "tablet_url";

        /// <summary>
        /// 获取初始化数据
        /// </summary>
        public static object GetTigerInfo(string goodsVersion, string storeCode)
        {
            return Call("GetTigerInfo", new { goodsVersion, storeCode });
        }

        /// <summary>
        /// 绑定微脸设备
        /// </summary>
        public static object WechatFaceReport(string sn)
        {
            return Call("WechatFaceReport", new { sn });
        }

        /// <summary>
        /// 释放绑定设备
        /// </summary>
        public static object WechatFaceRelease(string sn)
        {
            return Call("WechatFaceRelease", new { sn });
        }

        /// <summary>
        /// 绑定微脸设备（设备码）: whether the server reports Success.
        /// </summary>
        public static bool BBWechatFaceReport(string deviceCode)
        {
            JObject result = Call("BBWechatFaceReport", new { deviceCode });
            return (bool?)result["Success"] ?? false;
        }

        /// <summary>
        /// 成功/失败结果
        /// </summary>
        public static object ReturnSuceessOrError(bool success)
        {
            return new { Success = success, Msg = success ? "成功" : "失败" };
        }

        /// <summary>
        /// 获取订单详情（平板）
        /// </summary>
        public static object GetOrderInfoBySite(string orderCode)
        {
            return Call("GetOrderInfoBySite", new { orderCode });
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        public static object GetOrderInfo(string orderCode)
        {
            return Call("GetOrderInfo", new { orderCode });
        }

        /// <summary>
        /// The server's answer; Success false with the reason when no address is set.
        /// </summary>
        internal static JObject Call(string action, object request)
        {
            string message = "";
            string reply = HandlerRequest.Post(AddressOption, action, request, ref message);
            return reply == null ? new JObject { { "Success", false }, { "Msg", message } } : JObject.Parse(reply);
        }
    }
}
