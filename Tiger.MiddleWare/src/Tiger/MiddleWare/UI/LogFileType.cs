namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 日志输出位置
    /// </summary>
    public enum LogFileType
    {
        fileOnly
    }
}
