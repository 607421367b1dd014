namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    /// <summary>
    /// HTTP(S) transport of the OKPay calls (the WeChat Pay transport, without a client
    /// certificate).
    /// </summary>
    public static class HttpService
    {
        /// <summary>
        /// Posts the request text and returns the reply text; timeout is in seconds.
        /// </summary>
        public static string Post(string xml, string url, int timeout)
        {
            return Tiger.MiddleWare.Service.BLL.lib.HttpService.Post(xml, url, false, timeout);
        }
    }
}
