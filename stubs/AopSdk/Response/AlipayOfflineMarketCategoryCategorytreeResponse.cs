// Stands in for Aop.Api.Response.AlipayOfflineMarketCategoryCategorytreeResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.category.categorytree.
    /// </summary>
    public class AlipayOfflineMarketCategoryCategorytreeResponse : AopResponse
    {
        /// <summary>
        /// The category tree as the gateway sent it.
        /// </summary>
        [JsonProperty("model")]
        public JObject Model { get; set; }
    }
}
