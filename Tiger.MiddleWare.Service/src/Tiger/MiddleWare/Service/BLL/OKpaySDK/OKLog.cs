using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    /// <summary>
    /// OKPay接口日志: writes to the service's system and error logs.
    /// </summary>
    public static class OKLog
    {
        public static void Debug(string className, string content)
        {
            LogUtility.WriteSysLog("OKPay DEBUG " + className + ": " + content);
        }

        public static void Error(string className, string content)
        {
            LogUtility.WriteErrorLog("OKPay ERROR " + className + ": " + content);
        }
    }
}
