// Stands in for Aop.Api.Response.AlipayTradeFastpayRefundQueryResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.trade.fastpay.refund.query.
    /// </summary>
    public class AlipayTradeFastpayRefundQueryResponse : AopResponse
    {
        [JsonProperty("trade_no")]
        public string TradeNo { get; set; }

        [JsonProperty("out_trade_no")]
        public string OutTradeNo { get; set; }

        [JsonProperty("refund_reason")]
        public string RefundReason { get; set; }

        [JsonProperty("refund_status")]
        public string RefundStatus { get; set; }
    }
}
