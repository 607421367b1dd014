// Stands in for Aop.Api.Request.AlipayTradeCancelRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Cancels an order (alipay.trade.cancel).
    /// </summary>
    public class AlipayTradeCancelRequest : AopRequest<AlipayTradeCancelResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.cancel";
        }
    }
}
