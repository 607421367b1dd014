// Stands in for Aop.Api.Response.AlipayOfflineMarketShopBatchqueryResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.batchquery.
    /// </summary>
    public class AlipayOfflineMarketShopBatchqueryResponse : AopResponse
    {
    }
}
