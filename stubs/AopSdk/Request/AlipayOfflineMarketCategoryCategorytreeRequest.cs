// Stands in for Aop.Api.Request.AlipayOfflineMarketCategoryCategorytreeRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Reads the shop category tree (alipay.offline.market.category.categorytree).
    /// </summary>
    public class AlipayOfflineMarketCategoryCategorytreeRequest : AopRequest<AlipayOfflineMarketCategoryCategorytreeResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.category.categorytree";
        }
    }
}
