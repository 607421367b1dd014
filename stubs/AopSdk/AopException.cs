// Stands in for Aop.Api.AopException of the Alipay SDK (AopSdk).
using System;

namespace Aop.Api
{
    /// <summary>
    /// A call that could not be made (bad settings or key).
    /// </summary>
    public class AopException : Exception
    {
        public AopException(string message)
            : base(message)
        {
        }
    }
}
