// Stands in for Aop.Api.Request.AlipayTradeQueryRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Queries an order (alipay.trade.query).
    /// </summary>
    public class AlipayTradeQueryRequest : AopRequest<AlipayTradeQueryResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.query";
        }
    }
}
