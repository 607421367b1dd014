// Stands in for Aop.Api.Request.AlipayTradeRefundRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Refunds an order (alipay.trade.refund).
    /// </summary>
    public class AlipayTradeRefundRequest : AopRequest<AlipayTradeRefundResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.refund";
        }
    }
}
