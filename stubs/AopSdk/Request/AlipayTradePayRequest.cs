// Stands in for Aop.Api.Request.AlipayTradePayRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Pays an order with the buyer's barcode (alipay.trade.pay).
    /// </summary>
    public class AlipayTradePayRequest : AopRequest<AlipayTradePayResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.pay";
        }
    }
}
