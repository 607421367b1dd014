/*
 * Wraps a TCP client socket that connects asynchronously, reads through a chain of BeginReceive
 * callbacks, sends with BeginSend, and reports each step through the On* hooks of the base class.
 * Start sets the state to Connecting and hands off to ConnectCallback, which on success sets
 * Connected and starts the receive loop. ReceiveCallback re-arms itself until a zero-length read
 * or an exception sets Closed. A timer started in the constructor checks the link on each tick
 * and, with automatic reconnect on, calls ReStart (Stop then Start). The SocketState setter is the
 * single place that raises ConnectionStateChanged.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using Communication.Core.Socket.Enums;
using Communication.Core.Socket.HandlerEvent;
using Newtonsoft.Json;
using Timer = System.Timers.Timer;

namespace Communication.Core.Socket.Client
{
    public class CommunicationClient : CommunicationBase
    {
        private SocketState socketState;
        /// <summary>
        /// Time of the last timer tick that got through every early return; while the state stays
        /// Connecting, it measures how long the attempt has lasted, and it starts as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime connectionLastElapesdDateTime;
        private int interval;
        private bool inTimerProcessStart;
        private bool inTimerProcess;
        private bool automaticReconnect;
        private Timer ConnectionTimer;

        /// <summary>
        ///     断线重连处理事件
        /// </summary>
        public event EventHandler<ReConnectedEventArgs> Reconnected;

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        ///     创建连接到指定地址与端口的客户端,网络状态检测定时器随即开始计时
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public CommunicationClient(System.Net.IPAddress address, int port) : base(address, port)
        {
            // 3000 ms is also the lowest value the Interval setter accepts.
            interval = 3000;
            ConnectionTimer = new Timer(interval);
            ConnectionTimer.Elapsed += ConnectionTimer_Elapsed;
            // The timer runs from construction on, but its handler returns at once until
            // AutomaticReconnect is set, so nothing connects before that or an explicit Start.
            ConnectionTimer.Start();
        }

        #region 属性

        /// <summary>
        ///     网络通信状态
        /// </summary>
        public SocketState SocketState
        {
            get { return socketState; }
            private set
            {
                // Returning on an unchanged value makes ConnectionStateChanged fire only on real
                // transitions, so the several catch blocks that all assign Closed raise it once.
                if (value == socketState) return;
                if (value == SocketState.Closed)
                    IsRunning = false;
                else if (value == SocketState.Closing)
                    IsRunning = false;
                // The field is stored before the event is raised, so handlers reading SocketState
                // see the new value.
                socketState = value;
                if (ConnectionStateChanged != null)
                    ConnectionStateChanged(this, new ConnectionStateChangedEventArgs(SocketState));
            }
        }

        /// <summary>
        ///     网络状态验证检测触发时间
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set
            {
                // For example, 2999 throws NotSupportedException and 3000 is stored.
                if (value < 3000) throw new NotSupportedException("Interval setting cannot be less than 3000 ms");
                interval = value;
            }
        }

        /// <summary>
        ///     最后回话刷新时间,通过此属性可以总体了解出这个Session是否还有效
        /// </summary>
        private DateTime LastRefreshDateTime { get; set; }

        /// <summary>
        /// When true, each successful receive refreshes LastRefreshDateTime, and the timer restarts
        /// the connection once more than 180000 ms pass without a refresh.
        /// </summary>
        public bool EnableExpireVerify { get; set; }

        /// <summary>
        ///     是否自动重连
        /// </summary>
        public bool AutomaticReconnect
        {
            get { return automaticReconnect; }
            set
            {
                if (automaticReconnect != value)
                    automaticReconnect = value;
            }
        }

        #endregion

        #region 定时器

        /// <summary>
        ///     网络状态检测定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!automaticReconnect) return;
            var isReconnect = false;

            //判断网络连接超时,主动发送的验证连接或者自动重连
            if (SocketState == SocketState.Connecting)
            {
                // This early return also skips the stamp update at the end, so the stamp keeps the
                // time of the last full tick.
                if ((DateTime.Now - connectionLastElapesdDateTime).TotalSeconds < 60000) return;
                isReconnect = true;
            }
            // Any tick that finds IsConnected false restarts, so a closed link is retried on every
            // tick.
            if (!IsConnected) isReconnect = true;
            // Example: a last refresh 181 s ago gives 181000 ms, above 180000, so the link
            // restarts; before any refresh the property holds DateTime.MinValue, so the first
            // check already exceeds the limit.
            if (EnableExpireVerify)
                if ((DateTime.Now - LastRefreshDateTime).TotalMilliseconds > 180000)
                    isReconnect = true;
            // ReStart runs synchronously on the timer's thread.
            if (isReconnect) ReStart();
            // Raised on every tick that passes the early returns, whether or not a restart
            // happened, carrying the current state.
            if (Reconnected != null)
                Reconnected(this, new ReConnectedEventArgs(SocketState));
            connectionLastElapesdDateTime = DateTime.Now;
        }

        #endregion

        #region 属性

        /// <summary>
        ///     定义锁对象
        /// </summary>
        private static readonly object obj = new object();

        /// <summary>
        ///     刷新会话
        /// </summary>
        public void RefreshSession()
        {
            // The lock object is static, so one lock is shared by all instances.
            lock (obj)
            {
                LastRefreshDateTime = DateTime.Now;
            }
        }

        protected ArraySegment<byte> BomBytes;
        #endregion

        #region Socket连接通讯

        /// <summary>
        ///     启动一个Socket连接
        /// </summary>
        public override void Start()
        {
            if (IsRunning) return;
            try
            {
                // A socket is built only when none exists; Stop sets NetSocket to null, so every
                // ReStart connects on a new socket.
                if (NetSocket == null)
                    NetSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The running flag is set before BeginConnect. If BeginConnect throws,
                // the catch block resets it to false and reports Closed.
                IsRunning = true;
                // This raises ConnectionStateChanged before the asynchronous connect is queued.
                SocketState = SocketState.Connecting;
                NetSocket.BeginConnect(Address, Port, ConnectCallback, NetSocket);
                // OnStarted runs once the connect is queued, before it completes; success is
                // reported later by OnConnected in ConnectCallback.
                OnStarted(NetSocket);
            }
            catch (Exception ex)
            {
                IsRunning = false;
                SocketState = SocketState.Closed;
                OnDisconnected(NetSocket, DisconnectedReason.Client);
                OnErrored(NetSocket, ex.ToString());
            }
        }

        /// <summary>
        ///     入口网络连接异步的处理回调
        /// </summary>
        /// <param name="ar"></param>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // EndConnect rethrows any failure of the connect, and the catch blocks below map
                // the exception type to a DisconnectedReason.
                NetSocket.EndConnect(ar);
                SocketState = SocketState.Connected;
                // The receive loop is armed before the OnConnected handlers run; each read fills
                // Buffer from index 0 up to BufferSize.
                NetSocket.BeginReceive(Buffer, 0, BufferSize, SocketFlags.None, ReceiveCallback, null);
                OnConnected(NetSocket);
            }
            catch (ArgumentException)
            {
                // Argument errors are reported as Server, socket errors as Exception, and any
                // other exception as ConnectException with its text.
                SocketState = SocketState.Closed;
                OnDisconnected(NetSocket, DisconnectedReason.Server);
            }
            catch (SocketException)
            {
                SocketState = SocketState.Closed;
                OnDisconnected(NetSocket, DisconnectedReason.Exception);
            }
            catch (Exception c)
            {
                SocketState = SocketState.Closed;
                OnDisconnected(NetSocket, DisconnectedReason.ConnectException);
                OnErrored(NetSocket, c.ToString());
            }
        }

        private void ChangeSocketState(SocketState state)
        {
            SocketState = state;
        }

        /// <summary>
        ///     接受数据异步回调处理
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // When Stop has cleared or closed the socket, the callback returns without
                // re-arming and without raising events, which ends the loop.
                if (NetSocket == null || !NetSocket.Connected) return;
                var length = NetSocket.EndReceive(ar);
                // A zero-length read means the remote side closed, so the loop ends there.
                if (length > 0)
                {
                    //定义Buffer的缓冲区域
                    var data = new byte[length];
                    // Buffer is reused by the next BeginReceive, so handlers get their own array
                    // of exactly the bytes read; a 12-byte read yields a 12-byte array.
                    Array.Copy(Buffer, data, length);
                    OnReceived(NetSocket, data);
                }
                else
                {
                    OnDisconnected(NetSocket, DisconnectedReason.RemoteClose);
                    SocketState = SocketState.Closed;
                    return;
                }
                // The session time is refreshed only after OnReceived handlers return.
                if (EnableExpireVerify)
                    RefreshSession();
                // Re-arming only here keeps one receive outstanding at a time.
                NetSocket.BeginReceive(Buffer, 0, BufferSize, 0, ReceiveCallback, null);
            }
            catch (ArgumentException e)
            {
                OnDisconnected(NetSocket, DisconnectedReason.NetClose);
                SocketState = SocketState.Closed;
                OnErrored(NetSocket, e.ToString());
            }
            catch (SocketException e)
            {
                // OnDisconnected is raised only if the socket reports itself disconnected, yet the
                // state is set to Closed in either case.
                if (NetSocket != null && !NetSocket.Connected)
                    OnDisconnected(NetSocket, DisconnectedReason.RemoteClose);
                SocketState = SocketState.Closed;
                OnErrored(NetSocket, e.ToString());
            }
            catch (Exception ex)
            {
                OnDisconnected(NetSocket, DisconnectedReason.ReceiveException);
                SocketState = SocketState.Closed;
                OnErrored(NetSocket, ex.ToString());
            }
        }

        /// <summary>
        ///     发送数据方法
        /// </summary>
        /// <param name="data"></param>
        public void Send(byte[] data)
        {
            try
            {
                // Both null and empty arrays end in the catch below, which reports Failed and the
                // error text, so no exception reaches the caller.
                if (data == null)
                    throw new NullReferenceException();
                // Unknown is reported before the send is queued; SendCallback later reports
                // Success or Failed.
                if (data.Length != 0)
                    OnSended(NetSocket, SendState.Unknown);
                else
                    throw new NullReferenceException("Send data is null");
                // Passing the socket as state lets SendCallback end the send on the socket that
                // started it, even if NetSocket has since changed.
                NetSocket.BeginSend(data, 0, data.Length, SocketFlags.None, SendCallback, NetSocket);
            }
            catch (Exception e)
            {
                OnSended(NetSocket, SendState.Failed);
                OnErrored(NetSocket, e.ToString());
            }
        }


        /// <summary>
        ///     发送数据异步回调方法
        /// </summary>
        /// <param name="ar"></param>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                var client = (System.Net.Sockets.Socket) ar.AsyncState;
                client.EndSend(ar);
                OnSended(NetSocket, SendState.Success);
            }
            catch (ArgumentException e)
            {
                OnSended(NetSocket, SendState.Failed);
                OnErrored(NetSocket, e.ToString());
            }
            catch (ObjectDisposedException)
            {
                // A socket closed mid-send, as by Stop, is reported only as Failed, without
                // changing the state or raising a disconnect.
                OnSended(NetSocket, SendState.Failed);
            }
            catch (SocketException e)
            {
                OnSended(NetSocket, SendState.Failed);
                SocketState = SocketState.Closed;
                OnDisconnected(NetSocket, DisconnectedReason.SendSocketException);
                OnErrored(NetSocket, e.ToString());
            }
            catch (Exception e)
            {
                SocketState = SocketState.Closed;
                OnSended(NetSocket, SendState.Failed);
                OnDisconnected(NetSocket, DisconnectedReason.SendException);
                OnErrored(NetSocket, e.ToString());
            }
        }

        /// <summary>
        ///     停止Socket连接
        /// </summary>
        public override void Stop()
        {
            try
            {
                // The state is set to Closed first, so ConnectionStateChanged fires before the
                // socket is shut down.
                IsRunning = false;
                SocketState = SocketState.Closed;
                OnStoped(NetSocket);
                if (NetSocket != null)
                {
                    try
                    {
                        // If Shutdown throws, as it may on a socket that never connected, finally
                        // still closes and clears the socket and the outer catch reports the
                        // error.
                        NetSocket.Shutdown(SocketShutdown.Both);
                    }
                    finally
                    {
                        NetSocket.Close();
                        // Clearing the field makes the next Start build a new socket.
                        NetSocket = null;
                    }
                }
            }
            catch (Exception e)
            {
                OnErrored(NetSocket, e.ToString());
            }
        }

        /// <summary>
        ///     重启服务器
        /// </summary>
        public override void ReStart()
        {
            // Stop has cleared IsRunning, so the guard at the top of Start lets the new connect
            // proceed.
            Stop();
            Start();
        }

        #endregion
    }
}
