/*
 * Holds the request fields shared by the pay SDK parameter classes, plus two helpers that read
 * this machine's IP and MAC address. Some properties have only a getter that returns a fixed
 * literal, and the rest are settable client, merchant and request identifiers backed by private
 * fields. Subclasses such as ParameterOrderSearch export every public property through reflection,
 * so any public property added here becomes part of their output. The helpers only return values;
 * they do not set clientIP or clientMac.
 */
using System;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
namespace Tiger.MiddleWare.Service.BLL.OKpaySDK.lib
{
    public class ParameterBase
    {
        /// <summary>
        /// Fixed-value getters like this one have no setter and never return null, so a subclass's
        /// ToPayData always copies them.
        /// </summary>
        public string charset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "";
            }
        }

        public string version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "";
            }
        }

        public string signType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Stays null until assigned, and a null value makes a subclass's ToPayData leave this key
        /// out.
        /// </summary>
        private string _clientNo;
        public string clientNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._clientNo = value;
            }
        }

        public string clientType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "";
            }
        }

        private string _clientMac;
        public string clientMac
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientMac;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._clientMac = value;
            }
        }

        private string _clientIP;
        public string clientIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientIP;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._clientIP = value;
            }
        }

        private string _requestId;
        public string requestId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._requestId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._requestId = value;
            }
        }

        private string _merchantId;
        public string merchantId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._merchantId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._merchantId = value;
            }
        }

        private string _merchantName;
        public string merchantName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._merchantName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._merchantName = value;
            }
        }

        private string _cashierNo;
        public string cashierNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cashierNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cashierNo = value;
            }
        }

        private string _mercClientNo;
        public string mercClientNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._mercClientNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._mercClientNo = value;
            }
        }

        /// <summary>
        /// Resolves this machine's own host name through DNS and scans its address list in order.
        /// It returns the text of the first address that passes the Contains check. Any DNS or
        /// socket failure is swallowed and the initial result is returned, so callers cannot tell a
        /// failure from an empty match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getip()
        {
            string result = "";
            try
            {
                string hostName = Dns.GetHostName();
                IPAddress[] addressList = Dns.GetHostEntry(hostName).AddressList;
                // num is the last valid index and the loop uses <=, so every entry, including the
                // last, is checked; an empty list skips the loop.
                int num = addressList.Length - 1;
                for (int i = 0; i <= num; i++)
                {
                    IPAddress iPAddress = addressList[i];
                    if (iPAddress.ToString().Contains(""))
                    {
                        result = iPAddress.ToString();
                        // Stopping here keeps the earliest matching address rather than the last.
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Enumerates the instances of a WMI class. For each instance whose selected property text
        /// equals the compared literal, it takes another property's text. There is no break, so
        /// when several instances match, the last one enumerated wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getmac()
        {
            string result = "";
            try
            {
                // Querying WMI can throw, for example when the management service is unavailable
                // or access is denied; the outer catch turns that into the initial result.
                ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = new ManagementClass("").GetInstances().GetEnumerator();
                try
                {
                    while (managementObjectEnumerator.MoveNext())
                    {
                        ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
                        // If an instance's indexed property is null, ToString throws a
                        // NullReferenceException. That ends the scan early through the outer
                        // catch, and result keeps whatever an earlier instance had set.
                        if (managementObject[""].ToString() == "")
                        {
                            result = managementObject[""].ToString();
                        }
                    }
                }
                finally
                {
                    // Disposal sits in finally so the enumerator is released even when the loop
                    // throws before the outer catch runs.
                    if (managementObjectEnumerator != null)
                    {
                        managementObjectEnumerator.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
