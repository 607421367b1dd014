// Stands in for Aop.Api.Request.AlipayOfflineMarketShopBatchqueryRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Lists the account's shop ids, one page at a time (alipay.offline.market.shop.batchquery).
    /// </summary>
    public class AlipayOfflineMarketShopBatchqueryRequest : AopRequest<AlipayOfflineMarketShopBatchqueryResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.shop.batchquery";
        }
    }
}
