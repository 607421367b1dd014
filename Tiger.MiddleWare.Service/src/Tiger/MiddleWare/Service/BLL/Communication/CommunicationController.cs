/*
 * Keeps a single shared controller that, once started, posts an identification form to a remote
 * endpoint on a fixed heartbeat and records whether the reply contains "true". Initialize must run
 * before Start, because the heartbeat reads the serial number and the request URL that Initialize
 * sets. Start creates a repeating timer that calls KeepAlive, which calls DoConnectionRemote. It
 * also creates a one-shot timer for TaskProcess. Any failure in a heartbeat is written to the
 * database error log instead of being thrown.
 */
namespace Tiger.MiddleWare.Service.BLL.Communication
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using Tiger.MiddleWare.Business;
    using Tiger.Utility;

    [Obsolete]
    public class CommunicationController
    {
        private string serialNumber;
        private string ConnectionRequestUrl;
        /// <summary>
        /// This is only ever set to true, so once a reply matches, later failed heartbeats leave it
        /// unchanged.
        /// </summary>
        private bool ConnectionStatus;
        private static CommunicationController instance;
        private DateTime? LastConnctionDateTime;
        private string RemoteUrl;
        private DateTime? TryConnctiontime;
        private int _BEATTIM;
        private int _TASK_BEATTIM;
        /// <summary>
        /// Holding the timers in static fields keeps them referenced, so the garbage collector does
        /// not reclaim them and stop their callbacks.
        /// </summary>
        private static Timer _connectionTimer;
        private static Timer _taskTimer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoConnectionRemote()
        {
            string str;
            byte[] bytes;
            // For serial "S1" the body is "id=S1&&uid=" followed by the UserId value.
            str = "id=" + SerialNo + "&&uid=" + UserId;
            // ASCII encoding turns any non-ASCII character into '?' before sending.
            bytes = Encoding.ASCII.GetBytes(str);
            try
            {
                // This setting is process-wide and applies to service points created after it.
                ServicePointManager.DefaultConnectionLimit = 250;
                HttpWebRequest request = HttpWebRequestHelper.GetWebRequest(ConnectionRequestUrl, "POST");
                request.KeepAlive = false;
                // ContentLength must be set before GetRequestStream opens the body stream.
                request.ContentLength = bytes.Length;
                Stream requestStream = request.GetRequestStream();
                try
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
                finally
                {
                    if (requestStream != null)
                    {
                        requestStream.Dispose();
                    }
                }
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                // An empty or unknown charset makes GetEncoding throw, and the catch below logs
                // that exception.
                Encoding encoding = Encoding.GetEncoding(response.CharacterSet);
                string responseAsString = HttpWebRequestHelper.GetResponseAsString(response, encoding);
                if (response != null)
                {
                    response.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
                // The match is a plain substring test, so a reply that has "true" anywhere in it
                // counts as connected.
                if (responseAsString.Contains("true"))
                {
                    this.ConnectionStatus = true;
                }
            }
            catch (Exception exception)
            {
                // Swallowing the exception stops a timer-thread exception from ending the process,
                // and the next tick tries again.
                Tiger.MiddleWare.Service.GlobalHelper._Global.WriterErrorLogToDataBase("ConnectionException", "Exception: " + exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CommunicationController()
        {
            // The shared instance is built eagerly here, though the public constructor still
            // allows other instances.
            instance = new CommunicationController();
            _connectionTimer = null;
            _taskTimer = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommunicationController Initialize(string remoteUrl, string serialNo)
        {
            // An empty string is rejected as well as null.
            if (string.IsNullOrEmpty(remoteUrl))
            {
                throw new ArgumentNullException("remote url");
            }
            if (string.IsNullOrEmpty(serialNo))
            {
                throw new ArgumentNullException("serial no");
            }
            this.SerialNo = serialNo;
            // TrimEnd strips every trailing slash, so "base", "base/" and "base//" all give
            // "base/Resource/Center/WaterMark".
            this.RemoteUrl = remoteUrl;
            // The request URL is the remote URL, without a trailing "/", followed by the path.
            this.ConnectionRequestUrl = this.RemoteUrl.TrimEnd('/') + "/Resource/Center/WaterMark";
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeepAlive(object state)
        {
            // This adapts DoConnectionRemote to the TimerCallback signature, and the state
            // argument is ignored.
            this.DoConnectionRemote();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommunicationController()
        {
            this.RemoteUrl = string.Empty;
            // Both periods are in milliseconds: a 10-second heartbeat and a 5-second task delay.
            this._BEATTIM = 10000;
            this._TASK_BEATTIM = 5000;
            this.ConnectionRequestUrl = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TaskProcess(object state)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // The first heartbeat fires 10 s after Start and then every 10 s.
            _connectionTimer = new Timer(new TimerCallback(this.KeepAlive), null, this._BEATTIM, this._BEATTIM);
            // A period of -1 means the task callback fires once, 5 s after Start, and does not
            // repeat.
            _taskTimer = new Timer(new TimerCallback(this.TaskProcess), null, this._TASK_BEATTIM, -1);
        }

        private string SerialNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.serialNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.serialNumber = value;
            }
        }

        private string UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "<user-id>";
            }
        }

        public static Tiger.MiddleWare.Service.BLL.Communication.CommunicationController Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instance;
            }
        }
    }
}
