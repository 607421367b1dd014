/*
 * Event data wrapping a System.Net.Sockets.Socket, stored unchanged from the constructor without a
 * null check.
 */
using System;
using System.Net.Sockets;

namespace Communication.Core.Socket.HandlerEvent
{
    public class StartEventArgs : EventArgs
    {
        public StartEventArgs(System.Net.Sockets.Socket _socket)
        {
            Socket = _socket;
        }

        public System.Net.Sockets.Socket Socket { get; set; }
    }
}
