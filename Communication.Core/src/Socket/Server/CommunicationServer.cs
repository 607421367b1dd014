/*
 * Runs a TCP server that accepts clients asynchronously and records each connection in
 * SocketAbsorberDic, keyed by remote address string, together with its last refresh time. Start
 * binds, listens and posts one accept; the accept callback checks the client cap, registers the
 * client, optionally starts a heartbeat timer, posts a receive and posts the next accept. The
 * receive callback passes each chunk to OnReceived and posts the next receive, removing the entry
 * when the peer closes or an error occurs. The dictionary is locked on itself wherever it is
 * touched, and the client counter changes only through Interlocked or that lock.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Linq;
using Communication.Core.Socket.Enums;
using System.Collections.Generic;
using Communication.Core.Socket.Message;
using Newtonsoft.Json;
using Communication.Core.Compress;

namespace Communication.Core.Socket.Server
{
    /// <summary>
    /// 通讯服务端
    /// </summary>
    public class CommunicationServer : CommunicationBase
    {
        /// <summary>
        /// Serves both as the listen backlog passed to Listen and as the cap checked in the accept
        /// callback.
        /// </summary>
        private int _maxClientCount;
        /// <summary>
        /// Incremented per accepted client, decremented when a receive ends with zero bytes or an
        /// exception, and reset to 0 by Stop.
        /// </summary>
        private int _currentClientCount;

        /// <summary>
        /// Expiry sweep timer, created by Start only when EnableExpireVerify is true, firing every
        /// _BEATTIM ms.
        /// </summary>
        private System.Threading.Timer _timer;

        /// <summary>
        /// 用来存储每条socket连接以及请求时间，用来判断是否过期，过期则关闭连接
        /// </summary>
        public Dictionary<string, SocketAbsorberManager> SocketAbsorberDic { get; private set; }

        private bool keepAlive;

        /// <summary>
        /// 是否开启长连接
        /// </summary>
        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }

        /// <summary>
        /// Heartbeat interval in ms, 30000 by default; it is read when a client's heartbeat timer
        /// is created, so a change affects only clients accepted afterwards.
        /// </summary>
        private int _KEEPALIVE_BEATTIM;
        private int _MIN_KEEPALIVE_BEATTIM;

        /// <summary>
        /// 长连接心跳发送频率（ms）
        /// </summary>
        public int KEEPALIVE_BEATTIM
        {
            get { return _KEEPALIVE_BEATTIM; }
            set
            {
                // The floor is 3000 ms from the constructor, so 2000 throws and 3000 is accepted.
                if (value < _MIN_KEEPALIVE_BEATTIM)
                {
                    throw new NotSupportedException("last refresh beat tim less then " + _MIN_KEEPALIVE_BEATTIM);
                }

                _KEEPALIVE_BEATTIM = value;
            }
        }

        /// <summary>
        /// 是否开启过期检测机制
        /// </summary>
        public bool EnableExpireVerify { get; set; }


        /// <summary>
        /// Used both as the idle limit and as the sweep period (180000 ms). A client refreshed at
        /// 10 s survives the sweep at 180 s (idle 170 s) and is closed at 360 s (idle 350 s), so
        /// closing can lag the limit by up to one period.
        /// </summary>
        private int _BEATTIM;

        /// <summary>
        /// 创建在指定地址与端口监听的服务端
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="maxClientCount">最大客户端数</param>
        public CommunicationServer(IPAddress address, int port, int maxClientCount) : base(address, port)
        {
            _maxClientCount = maxClientCount;
            _MIN_KEEPALIVE_BEATTIM = 3000;
            _KEEPALIVE_BEATTIM = 30000;
            _BEATTIM = 180000;
            SocketAbsorberDic = new Dictionary<string, SocketAbsorberManager>();
            // The socket is made here with the address family of the given address, so Start can
            // set options on it before binding.
            NetSocket = new System.Net.Sockets.Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        }

        #region check client latest connect datetime and if expired to do close

        private static object obj = new object();
        private static object refObj = new object();

        /// <summary>
        /// CheckExpired task
        /// </summary>
        /// <param name="state"></param>
        private void DoTask(object state)
        {
            // The dictionary itself is the lock shared by the expiry sweep and the accept and
            // receive callbacks.
            lock (SocketAbsorberDic)
            {
                try
                {
                    // Closing a socket here does not remove its entry; the entry goes when that
                    // socket's pending receive completes and its callback runs.
                    for (var i = SocketAbsorberDic.Count - 1; i >= 0; i--)
                    {
                        var alientsocket = SocketAbsorberDic.Values.ToList()[i];

                            if (alientsocket != null)
                                if ((DateTime.Now - alientsocket.LastRefreshDateTime).TotalMilliseconds > _BEATTIM)
                                {
                                    DoStop(alientsocket.CurrentSocket);
                                }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported with a null socket because the sweep is not tied to one
                    // client.
                    OnErrored(null, ex.ToString());
                }
            }
        }
        /// <summary>
        /// refresh session
        /// </summary>
        /// <param name="key"></param>
        public void RefreshSession(string key)
        {
            // Resets the idle clock that DoTask compares against _BEATTIM; an unknown key is
            // ignored. Within this class only this method and the accept callback set
            // LastRefreshDateTime, so received data alone does not refresh it.
            lock (SocketAbsorberDic)
            {
                if (!SocketAbsorberDic.ContainsKey(key)) return;
                if (SocketAbsorberDic.TryGetValue(key, out SocketAbsorberManager socketAbsorberKvp))
                {
                    socketAbsorberKvp.LastRefreshDateTime = DateTime.Now;
                }
            }
        }

        #endregion

        #region 重载方法

        private static object keepliveObj = new object();
        private System.Threading.Timer _keepliveTask;

        public override void Start()
        {
            if (!this.IsRunning)
            {
                // Address reuse has to be configured before Bind for it to apply.
                NetSocket.ExclusiveAddressUse = false;
                NetSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                NetSocket.Bind(new IPEndPoint(Address, Port));
                NetSocket.Listen(_maxClientCount);

                // Only one accept is outstanding at a time; every path through the accept callback
                // posts the next one or returns.
                NetSocket.BeginAccept(HandleAcceptClientCallback, NetSocket);

                IsRunning = true;

                if (EnableExpireVerify)
                    _timer = new System.Threading.Timer(DoTask, null, _BEATTIM, _BEATTIM);

                OnStarted(NetSocket);
            }
        }

        public override void Stop()
        {
            if (!this.IsRunning) return;

            // Cleared first so receive callbacks triggered by the closes below return at their
            // IsRunning check instead of altering the counter and dictionary, which are reset
            // afterwards.
            this.IsRunning = false;

            lock (SocketAbsorberDic)
            {
                foreach (var item in SocketAbsorberDic.Values)
                {
                    DoStop(item.CurrentSocket);
                }
            }

            if (_timer != null)
                _timer.Change(-1, -1);

            if (NetSocket != null)
                NetSocket.Close();

            NetSocket = null;

            lock (SocketAbsorberDic)
            {
                SocketAbsorberDic.Clear();
                Interlocked.Exchange(ref _currentClientCount, 0);
            }

            OnStoped(this.NetSocket);
        }

        /// <summary>
        /// Only closes the socket; dictionary entries and the client counter are left to the
        /// callers.
        /// </summary>
        private void DoStop(System.Net.Sockets.Socket socket)
        {
            if (socket == null) return;

            socket.Close();
        }

        #endregion


        #region 监听客户端连接

        /// <summary>
        /// 监听客户端连接回调
        /// </summary>
        /// <param name="ar"></param>
        private void HandleAcceptClientCallback(IAsyncResult ar)
        {
            if (!IsRunning) return;

            System.Net.Sockets.Socket s = (System.Net.Sockets.Socket)ar.AsyncState;
            System.Net.Sockets.Socket clientSocket;
            try
            {
                clientSocket = s.EndAccept(ar);
            }
            catch (SocketException ex)
            {
                OnErrored(null, ex.ToString());
                // An accept failure is reported and a new accept is posted so the listener keeps
                // taking clients.
                s.BeginAccept(HandleAcceptClientCallback, s);
                return;
            }

            // With a cap of 2 and two clients counted, a third connection is accepted, reported
            // and closed at once.
            if (_currentClientCount >= _maxClientCount)
            {
                OnErrored(clientSocket, "Maximum client count reached");
                DoStop(clientSocket);
                s.BeginAccept(HandleAcceptClientCallback, s);
                return;
            }

            SocketAbsorberManager socketAbsorberKvp = new SocketAbsorberManager();
            socketAbsorberKvp.CurrentSocket = clientSocket;
            socketAbsorberKvp.LastRefreshDateTime = DateTime.Now;

            Interlocked.Increment(ref _currentClientCount);

            // A connection from an address string already present replaces the stored entry, and
            // because the heartbeat timer is created only in the else branch, it does not get a
            // timer of its own.
            string key = GetRemoteAddress(clientSocket.RemoteEndPoint);

            lock (SocketAbsorberDic)
            if (SocketAbsorberDic.ContainsKey(key))
            {
                SocketAbsorberDic[key] = socketAbsorberKvp;
            }
            else
            {
                SocketAbsorberDic.Add(key, socketAbsorberKvp);

                if (this.KeepAlive)
                {
                    // One System.Timers.Timer per new key; its handler captures clientSocket and
                    // stops the timer once that socket reports it is not connected.
                    var l_timer = new System.Timers.Timer();
                    /// <summary>
                    /// 心跳时间
                    /// </summary>
                    l_timer.Interval = this._KEEPALIVE_BEATTIM;
                    l_timer.Enabled = true;

                    /// <summary>
                    /// 这个方法是执行周期时间任务
                    /// </summary>
                    l_timer.Elapsed += (o, a) =>
                    {
                        if (clientSocket.Connected)
                        {
                            try
                            {
                                // The heartbeat is a MessageContent serialized to JSON, encoded as
                                // UTF-8 and compressed, then sent through SendToClient, so
                                // OnSended fires for heartbeats as well.
                                var c = new MessageContent() { SocketMassageType = SocketMassageType.Message };
                                c.Content = "STILL_ALIVE";
                                /// 心跳发送给客户端
                                var by = CompressByte.Compression(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(c)));
                                /// 心跳响应
                                this.SendToClient(clientSocket, by);
                            }
                            catch (SocketException ex)
                            {
                                this.OnErrored(clientSocket, ex.ToString());
                            }
                        }
                        else
                        {
                            l_timer.Stop();
                            l_timer.Enabled = false;
                            this.OnErrored(clientSocket, string.Format("Socket nonfunctional : '{0}'", this.GetRemoteAddress(clientSocket.RemoteEndPoint)));
                        }
                    };
                    /// <summary>
                    /// 启动
                    /// </summary>
                    l_timer.Start();
                }
            }

            OnConnected(clientSocket);

            // Each client gets its own receive buffer; data is copied out before the next receive is posted.
            byte[] receiveBuffer = new byte[BufferSize];
            // The socket and its buffer travel together as the async state so the receive callback
            // can reuse the same buffer for the next read.
            clientSocket.BeginReceive(receiveBuffer, 0, BufferSize, SocketFlags.None, HandleDataReceiveCallback, Tuple.Create(clientSocket, receiveBuffer));

            s.BeginAccept(HandleAcceptClientCallback, s);
        }

        #endregion

        #region 监听数据接收

        /// <summary>
        /// 监听客户端数据发送
        /// </summary>
        /// <param name="ar"></param>
        private void HandleDataReceiveCallback(IAsyncResult ar)
        {
            var receiveState = (Tuple<System.Net.Sockets.Socket, byte[]>)ar.AsyncState;
            System.Net.Sockets.Socket clientSocket = receiveState.Item1;

            try
            {
                if (!IsRunning) return;

                int bytesRead = clientSocket.EndReceive(ar);

                // Zero bytes means the peer closed its side; the entry is removed by recomputing
                // the key from RemoteEndPoint, and disconnect code 3 is raised.
                if (bytesRead == 0)
                {
                    Interlocked.Decrement(ref _currentClientCount);
                    lock (SocketAbsorberDic) SocketAbsorberDic.Remove(GetRemoteAddress(clientSocket.RemoteEndPoint));
                    OnDisconnected(clientSocket, 3);
                    DoStop(clientSocket);
                    return;
                }

                // Only the bytes read are copied out, e.g. 100 bytes into a 1024-byte buffer
                // yields a 100-byte array, so the shared buffer can be reused.
                byte[] readBytes = new byte[bytesRead];

                System.Array.Copy(receiveState.Item2, readBytes, bytesRead);

                OnReceived(clientSocket, readBytes);

                // The next receive is posted only after OnReceived returns, so a client's chunks
                // are handled one at a time and in order.
                clientSocket.BeginReceive(receiveState.Item2, 0, BufferSize, SocketFlags.None, HandleDataReceiveCallback, receiveState);
            }
            catch (Exception ex)
            {
                Interlocked.Decrement(ref _currentClientCount);
                lock (SocketAbsorberDic)
                {
                    // The entry is found by socket reference, so if a newer connection has already
                    // replaced this key, its entry is kept; a missing match yields a default pair
                    // whose Key is null.
                    var entry = SocketAbsorberDic.FirstOrDefault(p => p.Value.CurrentSocket == clientSocket);
                    if (entry.Key != null) SocketAbsorberDic.Remove(entry.Key);
                }
                OnDisconnected(clientSocket, 4);
                OnErrored(clientSocket, ex.ToString());
                DoStop(clientSocket);
            }
        }
        #endregion

        #region 发送数据到客户端

        /// <summary>
        /// 发送消息到指定客户端
        /// </summary>
        /// <param name="toClient"></param>
        /// <param name="data"></param>
        public void SendToClient(System.Net.Sockets.Socket toClient, byte[] data)
        {
            // A disconnected target gets no send attempt, only a disconnect event with code 40.
            if (toClient.Connected)
            {
                try
                {
                    toClient.BeginSend(data, 0, data.Length, SocketFlags.None, HandleSendDataCallback, toClient);

                    // Unknown is raised as soon as the send is queued; HandleSendDataCallback
                    // later raises Success or Failed, so each send produces two OnSended events.
                    OnSended(toClient, SendState.Unknown);
                }
                catch (SocketException ex)
                {
                    OnSended(toClient, SendState.Failed);
                    OnErrored(toClient, ex.ToString());
                }
            }
            else
            {
                OnDisconnected(toClient, 40);
            }
        }

        /// <summary>
        /// 监听客户端数据发送
        /// </summary>
        /// <param name="ar"></param>
        private void HandleSendDataCallback(IAsyncResult ar)
        {
            System.Net.Sockets.Socket clientSocket = ar.AsyncState as System.Net.Sockets.Socket;

            try
            {
                // Any completion without an exception is reported as Success; the returned byte
                // count is not compared with the data length.
                int tBytesSent = clientSocket.EndSend(ar);

                OnSended(clientSocket, SendState.Success);
            }
            catch (Exception ex)
            {
                OnSended(clientSocket, SendState.Failed);
                OnErrored(clientSocket, ex.ToString());
            }
        }

        #endregion

        public override void ReStart()
        {
            // Stop clears IsRunning, which lets the guard in Start pass.
            this.Stop();
            this.Start();
        }
    }
}
