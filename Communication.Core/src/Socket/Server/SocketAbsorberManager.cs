/*
 * Holds a socket with its remote IP string and a last refresh time, with no logic of its own.
 */
using System;
using System.Net.Sockets;

namespace Communication.Core.Socket.Server
{
    public class SocketAbsorberManager
    {
        public string RemoteIp { get; set; }
        public System.Net.Sockets.Socket CurrentSocket { get; set; }
        public DateTime LastRefreshDateTime { get; set; }
    }
}
