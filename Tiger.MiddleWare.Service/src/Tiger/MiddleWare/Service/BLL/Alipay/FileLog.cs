using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// 支付宝支付文件日志: writes to the service's system log file.
    /// </summary>
    public static class FileLog
    {
        public static void Debug(string title, string msg)
        {
            LogUtility.WriteSysLog(title + ": " + msg);
        }
    }
}
