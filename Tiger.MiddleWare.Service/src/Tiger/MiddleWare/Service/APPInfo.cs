namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 移动端接口日志（与移动端上传日志同一文件 TigerMobileApp.log）
    /// </summary>
    public static class APPInfo
    {
        /// <summary>
        /// 记录一行
        /// </summary>
        public static void WriteLog(string text)
        {
            TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", text);
        }
    }
}
