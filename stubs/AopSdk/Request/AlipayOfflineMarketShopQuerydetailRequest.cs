// Stands in for Aop.Api.Request.AlipayOfflineMarketShopQuerydetailRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Reads the details of one shop (alipay.offline.market.shop.querydetail).
    /// </summary>
    public class AlipayOfflineMarketShopQuerydetailRequest : AopRequest<AlipayOfflineMarketShopQuerydetailResponse>
    {
        public override string GetApiName()
        {
            return "alipay.offline.market.shop.querydetail";
        }
    }
}
