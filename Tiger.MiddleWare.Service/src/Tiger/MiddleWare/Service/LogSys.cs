namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 接口调用日志（Logs\LogSys.log）：接口名、请求头、附加信息
    /// </summary>
    public static class LogSys
    {
        /// <summary>
        /// 记录一次接口调用
        /// </summary>
        public static void Info(string name, string headers, string other)
        {
            TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "LogSys.log", name + " " + headers + " " + other);
        }
    }
}
