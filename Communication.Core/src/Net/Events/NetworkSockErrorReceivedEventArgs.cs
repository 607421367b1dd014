/*
 * Event data pairing a function name with the exception reported for it.
 */
using System;
using Communication.Core.Net.Enums;

namespace Communication.Core.Net.Events
{
    public class NetworkSockErrorReceivedEventArgs : EventArgs
    {
        public string Function;
        public Exception Exception;

        /// <summary>
        /// Stores both arguments as given, with no null checks.
        /// </summary>
        public NetworkSockErrorReceivedEventArgs(string function, Exception ex)
        {
            this.Function = function;
            this.Exception = ex;
        }
    }
}
