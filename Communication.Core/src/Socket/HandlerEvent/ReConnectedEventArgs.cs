using Communication.Core.Socket.Enums;
using System;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 重新连接参数
    /// </summary>
    public class ReConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// 连接状态
        /// </summary>
        public SocketState SocketState { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="socketState"></param>
        public ReConnectedEventArgs(SocketState socketState)
        {
            // Only the state is carried; unlike the other event arguments this one holds no
            // socket, so handlers cannot tell which connection it concerns.
            this.SocketState = socketState;
        }
    }
}
