// Stands in for Aop.Api.Request.AlipayTradeFastpayRefundQueryRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Queries a refund (alipay.trade.fastpay.refund.query).
    /// </summary>
    public class AlipayTradeFastpayRefundQueryRequest : AopRequest<AlipayTradeFastpayRefundQueryResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.fastpay.refund.query";
        }
    }
}
