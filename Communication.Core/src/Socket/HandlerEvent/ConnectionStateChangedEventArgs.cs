/*
 * Event data that carries one SocketState value, stored as given and replaceable afterwards
 * through the public setter.
 */
using System;
using Communication.Core.Socket.Enums;

namespace Communication.Core.Socket.HandlerEvent
{
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionStateChangedEventArgs(SocketState _socketState)
        {
            State = _socketState;
        }

        public SocketState State { get; set; }
    }
}
