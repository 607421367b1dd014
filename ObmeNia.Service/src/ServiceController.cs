using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service
{
    public class ServiceController
    {
        /// <summary>
        /// Created once by the static constructor, so every caller of Instance gets the same object
        /// and the same host.
        /// </summary>
        private static ServiceController _instance;
        private System.ServiceModel.Web.WebServiceHost svrHost = null;
        private System.Threading.Thread dbThread;
        private Boolean DeployWSDL = false;

        static ServiceController()
        {
            _instance = new ServiceController();
        }

        public static ServiceController Instance
        {
            get
            {
                return _instance;
            }
        }

        private ServiceController()
        {
            // These limits apply to the whole process: at most 500 worker and 300 I/O completion
            // threads, with 90 of each kept ready so bursts of requests do not wait for the pool
            // to grow.
            System.Threading.ThreadPool.SetMaxThreads(500, 300);
            System.Threading.ThreadPool.SetMinThreads(90, 90);

            DeployWSDL = true;
            if (StateChanged != null)
                StateChanged(this, new EventArgs());
        }

        public System.ServiceModel.CommunicationState State
        {
            get
            {
                // With no host, either Open never succeeded in creating one or Close has dropped
                // it, and both cases report Closed.
                if (svrHost == null)
                    return System.ServiceModel.CommunicationState.Closed;
                else
                    return svrHost.State;
            }
        }

        public Boolean Open()
        {
            Boolean result;
            try
            {
                if (svrHost != null)
                {
                    // Only Opened and Opening block a new start; a host in the Created, Faulted or
                    // Closed state is replaced by a new one.
                    if (svrHost.State == System.ServiceModel.CommunicationState.Opened)
                        return false;
                    else if (svrHost.State == System.ServiceModel.CommunicationState.Opening)
                    {
                        return false;
                    }
                }
                if (delopyWCF())
                    return true;
                result = false;
            }
            catch (Exception ex)
            {
                Logs.Error("Service_Open", "Ex:" + ex.ToString());
                result = false;
            }
            return result;
        }

        private Boolean delopyWCF()
        {
            try
            {
                // 生成本次服务的URL地址
                Uri remoteUri = new Uri(string.Format("http://localhost:{0}/", 9008));
                // 对服务WEB程序主机开始设定
                svrHost = new WebServiceHost(typeof(ObmeNia.Service.WCF.DataService), new Uri[] { remoteUri });
                // 绑定远程数据服务
                System.ServiceModel.WebHttpBinding bindObject = new WebHttpBinding();
                // Opening, sending and receiving each get three minutes before the call times out.
                bindObject.OpenTimeout = TimeSpan.FromMinutes(3);
                bindObject.SendTimeout = TimeSpan.FromMinutes(3);
                bindObject.ReceiveTimeout = TimeSpan.FromMinutes(3);
                // Streamed transfer with every quota at its maximum lets messages up to
                // int.MaxValue bytes through without buffering them whole.
                bindObject.TransferMode = TransferMode.Streamed;
                bindObject.MaxReceivedMessageSize = 2147483647;
                bindObject.MaxBufferPoolSize = long.MaxValue;
                bindObject.MaxBufferSize = int.MaxValue;
                bindObject.ReaderQuotas.MaxDepth = int.MaxValue;
                bindObject.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                bindObject.ReaderQuotas.MaxArrayLength = int.MaxValue;
                bindObject.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                bindObject.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                // 增加数据容器服务EndPoint
                svrHost.AddServiceEndpoint(typeof(ObmeNia.Service.WCF.DataService), bindObject, remoteUri)
                    .Behaviors.Add(new WebHttpBehavior());
                // If Open throws, svrHost still holds the failed host, so State reports that
                // host's state, not Closed.
                svrHost.Open();
                if (StateChanged != null)
                {
                    StateChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Logs.Error("Service_Open", "Ex:" + ex.ToString());
                return false;
            }
            // Reached only after the host opened without an exception.
            Logs.Debug("Service_Open", "Success");
            return true;
        }

        public void Close()
        {
            if (dbThread != null)
            {
                // Abort is attempted only while the thread is in the Running state.
                if (dbThread.ThreadState == System.Threading.ThreadState.Running)
                    dbThread.Abort();
            }
            if (svrHost != null)
            {
                // A host in any other state is left in place, and State keeps reporting it.
                if (svrHost.State == System.ServiceModel.CommunicationState.Opened)
                {
                    svrHost.Close();
                    if (StateChanged != null)
                    {
                        StateChanged(this, new EventArgs());
                    }
                    // Cleared after the event, so handlers reading State during StateChanged still
                    // see the closed host.
                    svrHost = null;
                }
            }
        }

        private static void host_Opened(object sender, object e)
        {
            Console.WriteLine("Open Success.");
        }

        /// <summary>
        /// Raised synchronously on the calling thread after the host opens or closes.
        /// </summary>
        public event EventHandler StateChanged;
    }
}
