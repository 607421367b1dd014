namespace Communication.Core.Net.Enums
{
    /// <summary>
    /// 网络连接状态
    /// </summary>
    public enum SocketState
    {
        /// <summary>
        /// 已关闭
        /// </summary>
        Closed = 0,
        /// <summary>
        /// 正在连接
        /// </summary>
        Connecting = 1,
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 2,
        /// <summary>
        /// 监听中
        /// </summary>
        Listening = 3
    }
}
