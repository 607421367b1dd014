// Stands in for Aop.Api.Request.AlipayOfflineMarketShopModifyRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Changes a shop (alipay.offline.market.shop.modify).
    /// </summary>
    public class AlipayOfflineMarketShopModifyRequest : AopRequest<AlipayOfflineMarketShopModifyResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.shop.modify";
        }
    }
}
