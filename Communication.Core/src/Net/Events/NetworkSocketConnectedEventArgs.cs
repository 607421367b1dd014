/*
 * Event data carrying the IP address of a socket connection.
 */
using System;
using System.Net;
using Communication.Core.Net.Enums;

namespace Communication.Core.Net.Events
{
    public class NetworkSocketConnectedEventArgs : EventArgs
    {
        public IPAddress IPAddress;

        /// <summary>
        /// Stores the address as given; null is not rejected.
        /// </summary>
        public NetworkSocketConnectedEventArgs(IPAddress ipAddress)
        {
            this.IPAddress = ipAddress;
        }
    }
}
