/*
 * Exception type whose one constructor passes its message unchanged to the base Exception, adding
 * no other state.
 */
using ObmeNia.Service;
using System;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /**
    * 
    * 微信支付API异常类
    *
    */
    public class WxPayException : Exception
    {
        public WxPayException(string msg)
            : base(msg)
        {
        }
    }
}
