namespace Communication.Core.Socket.Message
{
    /// <summary>
    /// 异步Socket对象
    /// </summary>
    public class AsyncObject
    {
        /// <summary>
        /// 流水号（可自增）
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// Socket对象
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }
    }
}
