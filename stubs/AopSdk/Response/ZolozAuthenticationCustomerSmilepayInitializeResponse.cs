// Stands in for Aop.Api.Response.ZolozAuthenticationCustomerSmilepayInitializeResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to zoloz.authentication.customer.smilepay.initialize: the session body the face device needs.
    /// </summary>
    public class ZolozAuthenticationCustomerSmilepayInitializeResponse : AopResponse
    {
        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("zoloz_authentication_body")]
        public string ZolozAuthenticationBody { get; set; }
    }
}
