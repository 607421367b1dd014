// Stands in for Aop.Api.Domain.TradeFundBill of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Domain
{
    /// <summary>
    /// One funding channel of a paid order and the amount it paid.
    /// </summary>
    public class TradeFundBill
    {
        [JsonProperty("fund_channel")]
        public string FundChannel { get; set; }

        [JsonProperty("amount")]
        public string Amount { get; set; }
    }
}
