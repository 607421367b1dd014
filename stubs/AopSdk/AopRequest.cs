// Stands in for the common part of the Alipay SDK's request classes (AopSdk): the biz_content
// parameter that every trade request carries.
using System.Collections.Generic;

namespace Aop.Api
{
    /// <summary>
    /// A request whose business parameters go as one JSON text in biz_content.
    /// </summary>
    public abstract class AopRequest<T> : IAopRequest<T> where T : AopResponse
    {
        public string BizContent { get; set; }

        public abstract string GetApiName();

        public IDictionary<string, string> GetParameters()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(BizContent))
            {
                parameters.Add("biz_content", BizContent);
            }
            return parameters;
        }
    }
}
