using Communication.Core.Socket.Enums;
using System;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 发送数据事件参数
    /// </summary>
    public class SendDatadEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端连接Socket
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public SendState State { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="_state"></param>
        public SendDatadEventArgs(System.Net.Sockets.Socket _socket, SendState _state)
        {
            // The socket and state are stored without validation; the state is whatever the raiser
            // passes for this send.
            this.Socket = _socket;
            // Both properties have public setters, so a handler can overwrite them after
            // construction.
            this.State = _state;
        }
    }
}
