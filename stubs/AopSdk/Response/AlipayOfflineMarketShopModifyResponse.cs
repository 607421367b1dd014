// Stands in for Aop.Api.Response.AlipayOfflineMarketShopModifyResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.modify.
    /// </summary>
    public class AlipayOfflineMarketShopModifyResponse : AopResponse
    {
        [JsonProperty("request_id")]
        public string RequestId { get; set; }
    }
}
