// Stands in for Aop.Api.Domain.BizOrderQueryResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Domain
{
    /// <summary>
    /// One shop application in a reply to alipay.offline.market.applyorder.batchquery.
    /// </summary>
    public class BizOrderQueryResponse
    {
        [JsonProperty("apply_id")]
        public string ApplyId { get; set; }

        [JsonProperty("biz_id")]
        public string BizId { get; set; }

        [JsonProperty("biz_type")]
        public string BizType { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("result_desc")]
        public string ResultDesc { get; set; }

        [JsonProperty("shop_id")]
        public string ShopId { get; set; }

        [JsonProperty("order_status")]
        public string OrderStatus { get; set; }

        [JsonProperty("audit_info")]
        public string AuditInfo { get; set; }

        [JsonProperty("patch_info")]
        public string PatchInfo { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("action_mode")]
        public string ActionMode { get; set; }

        [JsonProperty("sub_status")]
        public string SubStatus { get; set; }
    }
}
