using Communication.Core.Socket.Enums;
using System;

namespace Communication.Core.Socket.HandlerEvent
{
    /// <summary>
    /// 服务器接收数据事件参数
    /// </summary>
    public class ReceiveDatadEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端连接Socket
        /// </summary>
        public System.Net.Sockets.Socket Socket { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="_data"></param>
        public ReceiveDatadEventArgs(System.Net.Sockets.Socket _socket, byte[] _data)
        {
            // Both values are stored without checks, so a handler may see a null socket or a null
            // or empty data array.
            this.Socket = _socket;
            // The array reference itself is kept, so changes made to it by the raiser or a handler
            // are visible to the other.
            this.Data = _data;
        }
    }
}
