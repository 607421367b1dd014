/*
 * Event data that carries a byte array received from a socket.
 */
using System;

namespace Communication.Core.Net.Events
{
    public class NetworkSockDataArrivalEventArgs : EventArgs
    {
        public byte[] Data;
        public NetworkSockDataArrivalEventArgs(byte[] data)
        {
            this.Data = data;
        }
    }
}
