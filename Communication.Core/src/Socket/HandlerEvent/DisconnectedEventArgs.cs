using Communication.Core.Socket.Enums;
using System;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 客户端断开参数
    /// </summary>
    public class DisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端连接Socket
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }

        /// <summary>
        /// 断开模式
        /// </summary>
        public int DisconnectedMode { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="disconnectedMode"></param>
        public DisconnectedEventArgs(System.Net.Sockets.Socket _socket, int disconnectedMode)
        {
            // The mode is kept as a plain int, so any value is accepted and handlers must
            // interpret it themselves.
            this.DisconnectedMode = disconnectedMode;

            // Error is not set here and stays null unless the raiser assigns it after
            // construction.
            this.Socket = _socket;
        }
    }
}
