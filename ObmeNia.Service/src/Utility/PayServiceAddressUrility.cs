/*
 * Keeps a shared list of candidate service addresses, pings each host and exposes the reachable
 * one with the lowest round-trip time. Every read of TigerPayServices starts a background refresh.
 * Under a lock on the list, the refresh fills the list on its first run and then re-pings every
 * entry to pick the preferred address. The getter does not wait for that refresh, so it returns
 * what an earlier run chose, or the seed address while nothing is chosen. All state is static and
 * shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObmeNia.Service.Utility
{
    using System;
    using System.Net.NetworkInformation;
    using System.ServiceModel;
    using System.Threading;
    using Newtonsoft.Json;
    using ObmeNia.Service.ServiceReference2;
    using TigerPay.Models;

    class PayServiceAddressUrility
    {
        /// <summary>
        /// Created on the first GetBinding call and reused for every channel factory after that.
        /// </summary>
        static object _ClientBindIng = null;
        /// <summary>
        /// The empty string means no reachable address has been chosen. The getter tests for this
        /// value and CheckServicesState resets to it.
        /// </summary>
        static object PreferenceService = "";
        /// <summary>
        /// Also serves as the lock object, so refresh runs do not overlap while they change the
        /// list.
        /// </summary>
        static List<TigerPayServiceInfo> Services = new List<TigerPayServiceInfo>();

        internal static string TigerPayServices
        {
            get
            {
                // This spawns a refresh on every read. Because the getter returns right away, the
                // result of this refresh is only seen by later reads.
                Thread thread = new Thread(new ThreadStart(asynDoGet));
                thread.IsBackground = true;
                thread.Start();
                if ((string)PreferenceService != "")
                {
                    return (string)PreferenceService;
                }
                // This is the same address that DoGetTigerPayServices seeds as the first list
                // entry.
                return LoadString(265124);
            }
        }

        private static void asynDoGet()
        {
            lock (Services)
            {
                // The list is only fetched while it is empty. The seed is added before the remote
                // call, so a failed fetch still leaves one entry, and later runs only re-ping.
                if (Services.Count == 0)
                {
                    DoGetTigerPayServices();
                }
                CheckServicesState();
            }
        }

        private static void DoGetTigerPayServices()
        {
            try
            {
                var _address = LoadString(265170);
                // The seed address is always the first entry, which keeps at least one candidate
                // even if the remote call throws.
                if (Services.Count == 0)
                {
                    var _TigerPayServiceInfo = new TigerPayServiceInfo();
                    _TigerPayServiceInfo.ServiceAddress = LoadString(265124);
                    _TigerPayServiceInfo.ConnectionState = true;
                    _TigerPayServiceInfo.ResponseTime = 0;
                    Services.Add(_TigerPayServiceInfo);
                }
                var _host = new ChannelFactory<ITigerDataServiceChannel>(GetBinding(), new EndpointAddress(_address));
                using (_host)
                {
                    var channel = _host.CreateChannel();
                    using (channel as IDisposable)
                    {
                        // Result is read as an array of address strings. Null or empty results add
                        // nothing beyond the seed.
                        var _mobileReport = channel.GetTigerPayServices("", null);
                        var _array = _mobileReport.Result;
                        if (_array != null && _array.Length > 0)
                        {
                            for (int k = 0; k < _array.Length; k++)
                            {
                                var _serive = _array[k];
                                // 服务已存在 不再加入
                                if (Services.Exists(_service => _service.ServiceAddress == _serive))
                                {
                                    continue;
                                }
                                var _TigerPayServiceInfo = new TigerPayServiceInfo()
                                {
                                    ServiceAddress = _serive,
                                    ConnectionState = true,
                                    ResponseTime = 0
                                };
                                Services.Add(_TigerPayServiceInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the fetch is logged with its message only, and the entries added
                // so far are kept.
                Tool.Logs.Error(LoadString(265276), ex.Message);
            }
        }

        private static void CheckServicesState()
        {
            try
            {
                // The sentinel caps the choice. A strict less-than keeps the earliest of equal
                // times, for example A at 40 ms, B at 15 ms and C unreachable gives B.
                var _responseTime = 999999L;
                for (int i__ = 0; i__ < Services.Count; i__++)
                {
                    Services[i__] = Ping(Services[i__]);
                    if (Services[i__].ConnectionState)
                    {
                        if (Services[i__].ResponseTime < _responseTime)
                        {
                            _responseTime = Services[i__].ResponseTime;
                            PreferenceService = Services[i__].ServiceAddress;
                        }
                    }
                }
                // With no reachable entry, the preference is cleared so that the getter falls back
                // to the seed address.
                if (!Services.Exists(_service => _service.ConnectionState))
                {
                    PreferenceService = "";
                    Tool.Logs.Error(LoadString(265322), LoadString(265362));
                }
            }
            catch (Exception ex)
            {
                Tool.Logs.Error(LoadString(265322), LoadString(265440) + ex.ToString());
            }
        }

        /// <summary>
        /// Updates the entry in place and returns the same object. A failed ping sets
        /// ConnectionState to false but leaves the old ResponseTime unchanged.
        /// </summary>
        private static TigerPayServiceInfo Ping(object serivce)
        {
            var _service = (TigerPayServiceInfo)serivce;
            try
            {
                var _ping = new Ping();
                var _pingOptions = new PingOptions
                {
                    DontFragment = true
                };
                string _payload = "";
                var _buffer = Encoding.ASCII.GetBytes(_payload);
                int _timeout = 10;
                // Only the text before the first colon is pinged, so "host:8080" pings "host". The
                // timeout is 10 ms and the payload is empty.
                PingReply _reply = _ping.Send(_service.ServiceAddress.Split(new[] { ':' })[0], _timeout, _buffer, _pingOptions);
                switch (_reply.Status)
                {
                    case IPStatus.Success:
                        _service.ResponseTime = _reply.RoundtripTime;
                        _service.ConnectionState = true;
                        break;
                    default:
                        _service.ConnectionState = false;
                        break;
                }
            }
            catch
            {
                // Exceptions from Send, such as an unresolvable host name, count as unreachable.
                _service.ConnectionState = false;
            }
            return _service;
        }

        private static BasicHttpBinding GetBinding()
        {
            try
            {
                // The binding is built only once. Its size quotas are set to their maximum, its
                // open, send and receive timeouts to 20 minutes, and its transfer mode is
                // streamed.
                if (_ClientBindIng == null)
                {
                    _ClientBindIng = new BasicHttpBinding();
                    var _binding = (BasicHttpBinding)_ClientBindIng;
                    _binding.MaxBufferPoolSize = long.MaxValue;
                    _binding.MaxReceivedMessageSize = long.MaxValue;
                    _binding.MaxBufferSize = int.MaxValue;
                    _binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                    _binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                    _binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    _binding.ReaderQuotas.MaxDepth = int.MaxValue;
                    _binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                    _binding.OpenTimeout = TimeSpan.FromMinutes(20d);
                    _binding.ReceiveTimeout = TimeSpan.FromMinutes(20d);
                    _binding.SendTimeout = TimeSpan.FromMinutes(20d);
                    _binding.TransferMode = TransferMode.Streamed;
                }
                return (BasicHttpBinding)_ClientBindIng;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Every address and log text in this class is obtained through this lookup by numeric id.
        /// </summary>
        private static string LoadString(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }
    }
}
