/*
 * Event data for a socket state transition, holding the new state and the state before it.
 */
using System;
using Communication.Core.Net.Enums;

namespace Communication.Core.Net.Events
{
    public class NetworkSockStateChangedEventArgs : EventArgs
    {
        public SocketState NewState;
        public SocketState PrevState;

        /// <summary>
        /// The new state comes first, ahead of the previous one.
        /// </summary>
        public NetworkSockStateChangedEventArgs(SocketState newState, SocketState prevState)
        {
            this.NewState = newState;
            this.PrevState = prevState;
        }
    }
}
