using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 银联: the UnionPay server at the address of the system option unionpay_url.
    /// </summary>
    public static class UnionPayHelper
    {
        /// <summary>
        /// 长付款码转为二维码内容: the server's conversion; the code as it came when no address is set.
        /// </summary>
        public static string ConvertToQrCode(string code)
        {
            string message = "";
            return HandlerRequest.Post("unionpay_url", "ConvertToQrCode", new { code }, ref message) ?? code;
        }
    }
}
