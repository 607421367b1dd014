namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 设备授权检查结果
    /// </summary>
    public enum CheckTypeResult
    {
        Ok,
        Error
    }
}
