namespace Communication.Core.Socket.Enums
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum SocketMassageType
    {
        /// <summary>
        /// 普通消息(心跳)
        /// </summary>
        Message = 0,
        /// <summary>
        /// 识别标识
        /// </summary>
        Identify = 1,
        /// <summary>
        /// 任务请求
        /// </summary>
        TaskRequest = 2
    }
}
