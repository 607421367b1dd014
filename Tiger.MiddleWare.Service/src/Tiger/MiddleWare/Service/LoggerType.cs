namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LoggerType
    {
        Info,
        Error
    }
}
