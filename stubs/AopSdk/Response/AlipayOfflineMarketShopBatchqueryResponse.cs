// Stands in for Aop.Api.Response.AlipayOfflineMarketShopBatchqueryResponse of the Alipay SDK (AopSdk).
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.batchquery.
    /// </summary>
    public class AlipayOfflineMarketShopBatchqueryResponse : AopResponse
    {
        [JsonProperty("current_page_no")]
        public string CurrentPageNo { get; set; }

        [JsonProperty("total_page_no")]
        public string TotalPageNo { get; set; }

        [JsonProperty("total_page")]
        public string TotalPage { get; set; }

        [JsonProperty("request_id")]
        public string RequestId { get; set; }

        [JsonProperty("shop_ids")]
        public List<string> ShopIds { get; set; }

        /// <summary>
        /// The category list as the gateway sent it (its Category items).
        /// </summary>
        [JsonProperty("category_list")]
        public JToken CategoryList { get; set; }

        /// <summary>
        /// CurrentPageNo under the spelling some callers use.
        /// </summary>
        [JsonIgnore]
        public string CurrentPageno
        {
            get { return CurrentPageNo; }
        }

        /// <summary>
        /// TotalPageNo under the spelling some callers use.
        /// </summary>
        [JsonIgnore]
        public string TotalPageno
        {
            get { return TotalPageNo; }
        }
    }
}
