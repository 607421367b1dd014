namespace Communication.Core.Socket.Enums
{
    /// <summary>
    /// 断开原因(DisconnectedEventArgs.DisconnectedMode 的取值)
    /// </summary>
    public static class DisconnectedReason
    {
        /// <summary>
        /// 客户端启动失败
        /// </summary>
        public const int Client = 0;
        /// <summary>
        /// 服务端拒绝
        /// </summary>
        public const int Server = 1;
        /// <summary>
        /// 连接异常
        /// </summary>
        public const int Exception = 2;
        /// <summary>
        /// 远程关闭
        /// </summary>
        public const int RemoteClose = 3;
        /// <summary>
        /// 接收异常
        /// </summary>
        public const int ReceiveException = 4;
        /// <summary>
        /// 网络关闭
        /// </summary>
        public const int NetClose = 5;
        /// <summary>
        /// 连接回调异常
        /// </summary>
        public const int ConnectException = 6;
        /// <summary>
        /// 发送时套接字异常
        /// </summary>
        public const int SendSocketException = 7;
        /// <summary>
        /// 发送异常
        /// </summary>
        public const int SendException = 8;
    }
}
