// Stands in for Aop.Api.Request.ZolozAuthenticationCustomerSmilepayInitializeRequest of the Alipay SDK (AopSdk).
using Aop.Api.Response;

namespace Aop.Api.Request
{
    /// <summary>
    /// Starts a face-payment session (zoloz.authentication.customer.smilepay.initialize).
    /// </summary>
    public class ZolozAuthenticationCustomerSmilepayInitializeRequest : AopRequest<ZolozAuthenticationCustomerSmilepayInitializeResponse>
    {
        public override string GetApiName()
        {
            return "zoloz.authentication.customer.smilepay.initialize";
        }
    }
}
