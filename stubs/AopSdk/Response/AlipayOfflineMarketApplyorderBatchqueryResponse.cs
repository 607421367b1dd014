// Stands in for Aop.Api.Response.AlipayOfflineMarketApplyorderBatchqueryResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.applyorder.batchquery.
    /// </summary>
    public class AlipayOfflineMarketApplyorderBatchqueryResponse : AopResponse
    {
    }
}
