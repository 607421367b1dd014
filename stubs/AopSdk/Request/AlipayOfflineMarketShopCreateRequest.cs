// Stands in for Aop.Api.Request.AlipayOfflineMarketShopCreateRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Creates a shop (alipay.offline.market.shop.create).
    /// </summary>
    public class AlipayOfflineMarketShopCreateRequest : AopRequest<AlipayOfflineMarketShopCreateResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.shop.create";
        }
    }
}
