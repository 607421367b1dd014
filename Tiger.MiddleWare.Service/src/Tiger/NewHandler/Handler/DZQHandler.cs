using Newtonsoft.Json.Linq;
using Tiger.NewHandler.Tools;

namespace Tiger.NewHandler.Handler
{
    /// <summary>
    /// 代金券/打折券: the calculations go to the voucher server at the address of the system
    /// option dzq_url, which answers with State, Message and RetValue.
    /// </summary>
    public static class DZQHandler
    {
        private const string AddressOption = "dzq_url";

        /// <summary>
        /// 获取打折券的相关信息
        /// </summary>
        public static bool DZQGetdzqCalc(string branchNo, string vipNo, string itemStr, ref string message, ref string retValue)
        {
            return Call("DZQGetdzqCalc", new { branchNo, vipNo, itemStr }, ref message, ref retValue);
        }

        /// <summary>
        /// 已使用代金券回退
        /// </summary>
        public static bool DZQUsedzqCalc(string branchNo, string flowNo, string dzqNo, ref string message)
        {
            string retValue = "";
            return Call("DZQUsedzqCalc", new { branchNo, flowNo, dzqNo }, ref message, ref retValue);
        }

        /// <summary>
        /// 代金券生成计算
        /// </summary>
        public static bool DZQCreateCalc(string branchNo, string payString, string saleString, string vipNo, ref string message, ref string ret)
        {
            return Call("DZQCreateCalc", new { branchNo, payString, saleString, vipNo }, ref message, ref ret);
        }

        private static bool Call(string action, object request, ref string message, ref string retValue)
        {
            string reply = HandlerRequest.Post(AddressOption, action, request, ref message);
            if (reply == null)
            {
                return false;
            }
            JObject result = JObject.Parse(reply);
            message = (string)result["Message"];
            retValue = (string)result["RetValue"] ?? "";
            return (bool?)result["State"] ?? false;
        }
    }
}
