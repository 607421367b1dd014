// Stands in for Aop.Api.Response.AlipayOfflineMarketShopCreateResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.create.
    /// </summary>
    public class AlipayOfflineMarketShopCreateResponse : AopResponse
    {
    }
}
