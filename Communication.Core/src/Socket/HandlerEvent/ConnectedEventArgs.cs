using Communication.Core.Socket.Enums;
using System;
using System.Net.Sockets;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 连接客户端事件参数
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端连接Socket
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_Socket"></param>
        public ConnectedEventArgs(System.Net.Sockets.Socket _Socket)
        {
            // The socket is stored as passed, with no null check, so handlers see exactly the
            // socket the raiser supplied and may receive null.
            this.Socket = _Socket;
        }
    }
}
