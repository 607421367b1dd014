/*
 * Event data holding the socket passed to the constructor, shaped like StartEventArgs; null is
 * stored as given.
 */
using System;
using Communication.Core.Socket.Enums;
using System.Net.Sockets;

namespace Communication.Core.Socket.HandlerEvent
{
    public class StopEventArgs : EventArgs
    {
        public StopEventArgs(System.Net.Sockets.Socket _socket)
        {
            Socket = _socket;
        }

        public System.Net.Sockets.Socket Socket { get; set; }
    }
}
