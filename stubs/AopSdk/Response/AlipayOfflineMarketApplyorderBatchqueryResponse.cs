// Stands in for Aop.Api.Response.AlipayOfflineMarketApplyorderBatchqueryResponse of the Alipay SDK (AopSdk).
using System.Collections.Generic;
using Aop.Api.Domain;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.applyorder.batchquery.
    /// </summary>
    public class AlipayOfflineMarketApplyorderBatchqueryResponse : AopResponse
    {
        [JsonProperty("total_page")]
        public string TotalPage { get; set; }

        [JsonProperty("biz_order_infos")]
        public List<BizOrderQueryResponse> BizOrderInfos { get; set; }

        [JsonProperty("total_page_no")]
        public long TotalPageNo { get; set; }

        /// <summary>
        /// The order list as the gateway sent it (its BizQueryResponse items).
        /// </summary>
        [JsonProperty("order_list")]
        public JToken OrderList { get; set; }
    }
}
