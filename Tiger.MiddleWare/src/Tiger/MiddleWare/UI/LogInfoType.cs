namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 日志类别
    /// </summary>
    public enum LogInfoType
    {
        Error
    }
}
