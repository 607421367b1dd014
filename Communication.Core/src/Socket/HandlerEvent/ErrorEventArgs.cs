using System;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 服务器错误事件参数
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端连接Socket
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="_message"></param>
        public ErrorEventArgs(System.Net.Sockets.Socket _socket, string _message)
        {
            // Neither argument is checked, so Socket or Message may be null when the raiser has no
            // socket or text to report.
            this.Socket = _socket;
            // Properties stay settable after construction.
            this.Message = _message;
        }
    }
}
