using System.ServiceModel.Web;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 手持APP请求的授权令牌（请求头 Token）
    /// </summary>
    public static class ExtOAuth
    {
        /// <summary>
        /// 当前请求携带的令牌；不在REST请求中时为空字符串
        /// </summary>
        public static string Token
        {
            get
            {
                WebOperationContext context = WebOperationContext.Current;
                return context == null ? "" : (context.IncomingRequest.Headers["Token"] ?? "");
            }
        }
    }
}
