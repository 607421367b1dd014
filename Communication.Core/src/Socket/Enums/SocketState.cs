namespace Communication.Core.Socket.Enums
{
    /// <summary>
    /// 网络通信状态
    /// </summary>
    public enum SocketState
    {
        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 0,
        /// <summary>
        /// 正在关闭
        /// </summary>
        Closing = 1,
        /// <summary>
        /// 正在连接
        /// </summary>
        Connecting = 2,
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 3,
        /// <summary>
        /// 成功
        /// </summary>
        Successful = 4,
        /// <summary>
        /// 失败
        /// </summary>
        Fail = 5
    }
}
