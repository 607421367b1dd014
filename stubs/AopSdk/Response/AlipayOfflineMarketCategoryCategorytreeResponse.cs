// Stands in for Aop.Api.Response.AlipayOfflineMarketCategoryCategorytreeResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.category.categorytree.
    /// </summary>
    public class AlipayOfflineMarketCategoryCategorytreeResponse : AopResponse
    {
    }
}
