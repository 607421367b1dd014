// Stands in for Aop.Api.IAopClient of the Alipay SDK (AopSdk).
namespace Aop.Api
{
    /// <summary>
    /// Sends a request to the gateway and parses its reply.
    /// </summary>
    public interface IAopClient
    {
        T Execute<T>(IAopRequest<T> request) where T : AopResponse;

        T Execute<T>(IAopRequest<T> request, string session) where T : AopResponse;

        /// <summary>
        /// appAuthToken, when given, makes the call on behalf of the shop that granted it.
        /// </summary>
        T Execute<T>(IAopRequest<T> request, string session, string appAuthToken) where T : AopResponse;
    }
}
