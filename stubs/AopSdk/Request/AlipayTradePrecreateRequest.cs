// Stands in for Aop.Api.Request.AlipayTradePrecreateRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Creates an order to be paid by scanning its QR code (alipay.trade.precreate).
    /// </summary>
    public class AlipayTradePrecreateRequest : AopRequest<AlipayTradePrecreateResponse>
    {
        public override string GetApiName()
        {
            return "alipay.trade.precreate";
        }
    }
}
