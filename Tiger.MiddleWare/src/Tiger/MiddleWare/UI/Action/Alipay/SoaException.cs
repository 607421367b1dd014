using System;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 服务调用异常: a refused gateway call, with the error code it is reported under.
    /// </summary>
    public class SoaException : Exception
    {
        public SoaException(string code, string message)
            : base(message)
        {
            Code = code;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public string Code { get; private set; }
    }
}
