namespace Communication.Core.Socket.Enums
{
    /// <summary>
    /// 发送状态
    /// </summary>
    public enum SendState
    {
        /// <summary>
        /// 已提交,结果未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 发送成功
        /// </summary>
        Success = 1,
        /// <summary>
        /// 发送失败
        /// </summary>
        Failed = 2
    }
}
