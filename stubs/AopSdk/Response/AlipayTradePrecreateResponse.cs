// Stands in for Aop.Api.Response.AlipayTradePrecreateResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.trade.precreate: the QR code text to show.
    /// </summary>
    public class AlipayTradePrecreateResponse : AopResponse
    {
        [JsonProperty("out_trade_no")]
        public string OutTradeNo { get; set; }

        [JsonProperty("qr_code")]
        public string QrCode { get; set; }
    }
}
