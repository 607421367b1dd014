/*
 * Event data that carries one socket, given to ConnectionRequested handlers when a client
 * connects.
 */
using System;
using System.Net.Sockets;

namespace Communication.Core.Net.Events
{
    using Socket = System.Net.Sockets.Socket;
    public class NetworkSockConnectionRequestEventArgs : EventArgs
    {
        public Socket CurrentSocket;
        public NetworkSockConnectionRequestEventArgs(Socket socket)
        {
            this.CurrentSocket = socket;
        }
    }
}
