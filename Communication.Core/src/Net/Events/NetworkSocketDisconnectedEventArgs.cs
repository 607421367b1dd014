/*
 * Event data carrying a free-text reason for a socket disconnection.
 */
using System;
using Communication.Core.Net.Enums;

namespace Communication.Core.Net.Events
{
    public class NetworkSocketDisconnectedEventArgs : EventArgs
    {
        public string Reason;

        /// <summary>
        /// Stored as given, with no check for null.
        /// </summary>
        public NetworkSocketDisconnectedEventArgs(string reason)
        {
            this.Reason = reason;
        }
    }
}
