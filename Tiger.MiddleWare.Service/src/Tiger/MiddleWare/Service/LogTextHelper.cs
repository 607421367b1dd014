namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 监控接口的请求日志（Logs\Monitoer.log）
    /// </summary>
    public static class LogTextHelper
    {
        /// <summary>
        /// 记录一行信息
        /// </summary>
        public static void Info(string text)
        {
            TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "Monitoer.log", text);
        }
    }
}
