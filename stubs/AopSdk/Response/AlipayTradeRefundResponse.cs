// Stands in for Aop.Api.Response.AlipayTradeRefundResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.trade.refund.
    /// </summary>
    public class AlipayTradeRefundResponse : AopResponse
    {
        [JsonProperty("trade_no")]
        public string TradeNo { get; set; }

        [JsonProperty("out_trade_no")]
        public string OutTradeNo { get; set; }

        [JsonProperty("buyer_logon_id")]
        public string BuyerLogonId { get; set; }

        [JsonProperty("buyer_user_id")]
        public string BuyerUserId { get; set; }
    }
}
