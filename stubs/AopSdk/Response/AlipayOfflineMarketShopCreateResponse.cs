// Stands in for Aop.Api.Response.AlipayOfflineMarketShopCreateResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.create.
    /// </summary>
    public class AlipayOfflineMarketShopCreateResponse : AopResponse
    {
        [JsonProperty("shop_id")]
        public string ShopId { get; set; }

        [JsonProperty("apply_id")]
        public string ApplyId { get; set; }
    }
}
