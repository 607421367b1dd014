using Newtonsoft.Json;
using Tiger.Alipay.Trade;
using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 银联APP付款码下单并支付: the order goes to the UnionPay server at the address of the system
    /// option unionpay_url, which answers with the order result.
    /// </summary>
    public static class UnionPayAppSubmitOrderAndPayHelper
    {
        /// <summary>
        /// 提交订单并支付; State -1 with the reason when no address is set.
        /// </summary>
        public static W82OrderResult UnionPayAppSubmitOrderAndPay(string sheetNo, string subject, decimal amount, string authCode, string source, string branchNo, string terminalID, string itemInfo)
        {
            string message = "";
            string reply = HandlerRequest.Post("unionpay_url", "UnionPayAppSubmitOrderAndPay", new { sheetNo, subject, amount, authCode, source, branchNo, terminalID, itemInfo }, ref message);
            if (reply == null)
            {
                return new W82OrderResult { State = -1, Desc = message };
            }
            return JsonConvert.DeserializeObject<W82OrderResult>(reply);
        }
    }
}
