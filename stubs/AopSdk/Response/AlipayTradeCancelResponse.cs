// Stands in for Aop.Api.Response.AlipayTradeCancelResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.trade.cancel.
    /// </summary>
    public class AlipayTradeCancelResponse : AopResponse
    {
        [JsonProperty("trade_no")]
        public string TradeNo { get; set; }

        [JsonProperty("out_trade_no")]
        public string OutTradeNo { get; set; }

        [JsonProperty("retry_flag")]
        public string RetryFlag { get; set; }
    }
}
