using System;

namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    /// <summary>
    /// OKPay接口异常类
    /// </summary>
    public class OKPayException : Exception
    {
        public OKPayException(string msg)
            : base(msg)
        {
        }
    }
}
