/*
 * Builds and caches WCF clients for a middleware service and a pay service, and calls a local web
 * API over HTTP. GetClient and GetPayServiceClient each keep one client in a static field. They
 * reuse it while its endpoint address contains the requested url, and otherwise build a new client
 * whose BasicHttpBinding has its size limits raised to the maximum, streamed transfer and
 * 20-minute timeouts. TestServer and EditPayParameter send requests to the web API host, formatted
 * with the configured port. If a request throws, they retry once against the restart host.
 */
using System;
using System.Text;
using System.ServiceModel;
using Tiger.MiddleWare.UI.ServiceReference1;
using System.ServiceModel.Description;
using Tiger.MiddleWare.Business;
using static Tiger.MiddleWare.UI.GlobalHelper;
using ZaldeRix;

namespace Tiger.MiddleWare.UI
{
    class WCFClient
    {

        /// <summary>
        /// Stored as object and cast back on each use: client holds a MiddleWareClient,
        /// payServiceClient a PayServiceClient, _ClientBindIng a BasicHttpBinding.
        /// </summary>
        static object client;
        static object _ClientBindIng;
        static object payServiceClient;


        public static MiddleWareClient GetClient(object url)
        {
            // The reuse test is a substring match, so any url text found inside the cached address
            // counts as a hit. Otherwise the cached client is replaced.
            if (client != null)
            {
                //优化自动化端口变化
                if (((MiddleWareClient)client).Endpoint.Address.ToString().Contains(url.ToString()))
                {
                    return (MiddleWareClient)client;
                }
            }

            // The binding passed to the constructor is discarded a few lines later. The cast
            // requires url to be a string, or an InvalidCastException is thrown.
            client = new MiddleWareClient(new BasicHttpBinding(), new EndpointAddress((string)url));
            BasicHttpBinding bind = new BasicHttpBinding();
            // 2147483647 is Int32.MaxValue, so messages, buffers and reader quotas are effectively
            // unbounded.
            bind.MaxBufferPoolSize = 2147483647;
            bind.MaxReceivedMessageSize = 2147483647;
            bind.MaxBufferSize = 2147483647;
            bind.ReaderQuotas.MaxArrayLength = 2147483647;
            bind.ReaderQuotas.MaxBytesPerRead = 2147483647;
            bind.ReaderQuotas.MaxStringContentLength = 2147483647;
            bind.ReaderQuotas.MaxDepth = 2147483647;
            bind.ReaderQuotas.MaxNameTableCharCount = 2147483647;
            bind.OpenTimeout = TimeSpan.FromMinutes(20);
            bind.ReceiveTimeout = TimeSpan.FromMinutes(20);
            // Streamed transfer sends message bodies without buffering them whole.
            bind.TransferMode = TransferMode.Streamed;
            bind.SendTimeout = TimeSpan.FromMinutes(20);
            ((MiddleWareClient)client).Endpoint.Binding = bind;
            ((MiddleWareClient)client).Endpoint.Address = new EndpointAddress((string)url);

            return (MiddleWareClient)client;
        }
        /// <summary>
        /// Creates the same binding once, on first call, and then returns the cached instance. Any
        /// exception during creation yields null instead.
        /// </summary>
        static BasicHttpBinding GetBinding()
        {
            try
            {
                if (_ClientBindIng == null)
                {
                    _ClientBindIng = new BasicHttpBinding();

                    BasicHttpBinding bind = (BasicHttpBinding)_ClientBindIng;
                    bind.MaxBufferPoolSize = 2147483647;
                    bind.MaxReceivedMessageSize = 2147483647;
                    bind.MaxBufferSize = 2147483647;
                    bind.ReaderQuotas.MaxArrayLength = 2147483647;
                    bind.ReaderQuotas.MaxBytesPerRead = 2147483647;
                    bind.ReaderQuotas.MaxStringContentLength = 2147483647;
                    bind.ReaderQuotas.MaxDepth = 2147483647;
                    bind.ReaderQuotas.MaxNameTableCharCount = 2147483647;
                    bind.OpenTimeout = TimeSpan.FromMinutes(20);
                    bind.ReceiveTimeout = TimeSpan.FromMinutes(20);
                    bind.TransferMode = TransferMode.Streamed;
                    bind.SendTimeout = TimeSpan.FromMinutes(20);
                }
                return (BasicHttpBinding)_ClientBindIng;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Tiger.MiddleWare.UI.PayService.PayServiceClient GetPayServiceClient(object url)
        {
            if (payServiceClient != null)
            {
                //优化自动化端口变化
                if (((Tiger.MiddleWare.UI.PayService.PayServiceClient)payServiceClient).Endpoint.Address.ToString().Contains(url.ToString()))
                {
                    return (Tiger.MiddleWare.UI.PayService.PayServiceClient)payServiceClient;
                }
            }

            // The generated client's default constructor takes its endpoint from configuration.
            // Its binding and address are then overwritten, so the url argument decides where
            // calls go.
            payServiceClient = new Tiger.MiddleWare.UI.PayService.PayServiceClient();
            BasicHttpBinding bind = new BasicHttpBinding();
            bind.MaxBufferPoolSize = 2147483647;
            bind.MaxReceivedMessageSize = 2147483647;
            bind.MaxBufferSize = 2147483647;
            bind.ReaderQuotas.MaxArrayLength = 2147483647;
            bind.ReaderQuotas.MaxBytesPerRead = 2147483647;
            bind.ReaderQuotas.MaxStringContentLength = 2147483647;
            bind.ReaderQuotas.MaxDepth = 2147483647;
            bind.ReaderQuotas.MaxNameTableCharCount = 2147483647;
            bind.OpenTimeout = TimeSpan.FromMinutes(20);
            bind.ReceiveTimeout = TimeSpan.FromMinutes(20);
            bind.TransferMode = TransferMode.Streamed;
            bind.SendTimeout = TimeSpan.FromMinutes(20);
            ((Tiger.MiddleWare.UI.PayService.PayServiceClient)payServiceClient).Endpoint.Binding = bind;
            ((Tiger.MiddleWare.UI.PayService.PayServiceClient)payServiceClient).Endpoint.Address = new EndpointAddress((string)url);

            return (Tiger.MiddleWare.UI.PayService.PayServiceClient)payServiceClient;
        }


        /// <summary>
        /// 服务端检查
        /// </summary>
        /// <param name="time">重复次数</param>
        /// <returns></returns>
        public static bool TestServer(int time = 1)
        {
            // The time parameter selects the host: 1 means WebApiHost, and any other value means
            // WebApiHost_ReStart.
            bool result;
            try
            {
                // The response body must parse as a boolean, in any letter case. Other text throws
                // FormatException, which leads to the retry.
                if (time == 1)
                    result = bool.Parse(ZaldeRix.HttpHelper.GetHttp(string.Format(Global.WebApiBase.WebApiHost, _Global._MiddleWareArgs.Port), _Global._MiddleWareArgs.HttpsTls));
                else
                    result = bool.Parse(ZaldeRix.HttpHelper.GetHttp(string.Format(Global.WebApiBase.WebApiHost_ReStart, _Global._MiddleWareArgs.Port), _Global._MiddleWareArgs.HttpsTls));
            }
            catch (Exception e)
            {
                // The first failure calls TestServer(2), which makes one request to the restart
                // host. If that fails too, the result is false, so there are at most two requests.
                if (time > 1)
                    result = false;
                else
                    result = TestServer(2);
            }

            return result;
        }

       
        /// <summary>
        /// Posts WebApiSetConfigData followed by the text of type to the WebApiSetConfig path. The
        /// response comes back through result, and the return value is PostWebRequest's own success
        /// flag.
        /// </summary>
        public static bool EditPayParameter(object type, ref string result, int time = 1)
        {
            bool result_b;
            try
            {
                if (time == 1)
                    result_b = ZaldeRix.HttpHelper.PostWebRequest(string.Format(Global.WebApiBase.WebApiHost, _Global._MiddleWareArgs.Port) + Global.WebApiBase.WebApiSetConfig, Global.WebApiBase.WebApiSetConfigData + type, Encoding.UTF8, ref result, _Global._MiddleWareArgs.HttpsTls);
                else
                    result_b = ZaldeRix.HttpHelper.PostWebRequest(string.Format(Global.WebApiBase.WebApiHost_ReStart, _Global._MiddleWareArgs.Port) + Global.WebApiBase.WebApiSetConfig, Global.WebApiBase.WebApiSetConfigData + type, Encoding.UTF8, ref result, _Global._MiddleWareArgs.HttpsTls);
            }
            catch (Exception e)
            {
                // On the retry's failure, the exception text replaces result. After a
                // first-attempt failure, the retry's outcome overwrites result instead.
                if (time > 1)
                {
                    result = e.ToString();
                    result_b = false;
                }
                else
                    result_b = EditPayParameter(type, ref result, 2);
            }

            return result_b;
        }
    }
}
