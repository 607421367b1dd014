// Stands in for Aop.Api.IAopRequest<T> of the Alipay SDK (AopSdk).
using System.Collections.Generic;

namespace Aop.Api
{
    /// <summary>
    /// A gateway call whose reply is parsed into T.
    /// </summary>
    public interface IAopRequest<T> where T : AopResponse
    {
        /// <summary>
        /// The method name sent as "method", e.g. alipay.trade.pay.
        /// </summary>
        string GetApiName();

        /// <summary>
        /// The call's own parameters (biz_content and the like).
        /// </summary>
        IDictionary<string, string> GetParameters();
    }
}
