// Stands in for Aop.Api.Request.AlipayOfflineMarketApplyorderBatchqueryRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Queries the shop applications made under the account (alipay.offline.market.applyorder.batchquery).
    /// </summary>
    public class AlipayOfflineMarketApplyorderBatchqueryRequest : AopRequest<AlipayOfflineMarketApplyorderBatchqueryResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.applyorder.batchquery";
        }
    }
}
