/*
 * Listens for TCP clients on Port on every IPv4 interface and passes each accepted socket to
 * ConnectionRequested subscribers. Start replaces any existing NetSocket, binds and listens, then
 * starts an asynchronous accept. AcceptCallback stores each client in socketDic, raises the event
 * while NetState is Listening, and starts the next accept on the same listener. Accept turns the
 * instance into a connected endpoint for one client by swapping that client in as NetSocket. The
 * blocking loops watchconnecting and StartAcceptClient accept clients on threads and track them by
 * their full endpoint string.
 */
using Communication.Core.Net.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Communication.Core.Net
{
    using Socket = System.Net.Sockets.Socket;
    [Obsolete("请使用 Communication.Core.Socket.CommunicationServer")]
    public class NetworkServer : NetworkBase
    {
        #region 字段

        /// <summary>
        /// AcceptCallback keys entries by IP address and assigns through the indexer, so a second
        /// client from the same address replaces the first. The blocking loops key entries by
        /// "address:port" and use Add, which throws on a duplicate key.
        /// </summary>
        private Dictionary<string, Socket> socketDic;
        #endregion

        #region 属性
        /// <summary>
        /// Local port that Start binds; set it before calling Start.
        /// </summary>
        public int Port { get; set; }

        #endregion

        #region 事件
        /// <summary>
        /// Raised synchronously on the accepting thread, before any receiving for that client
        /// begins.
        /// </summary>
        public event EventHandler<NetworkSockConnectionRequestEventArgs> ConnectionRequested;
        #endregion


        #region 公共方法
        public void Start()
        {

            try
            {
                // Closing the old socket lets Start be called again to restart listening. A
                // failure while closing is ignored so that the new socket is still created.
                if (NetSocket != null)
                {
                    try
                    {
                        NetSocket.Close();
                    }
                    catch (Exception e)
                    {
                    }
                }
                NetSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint localEP = new IPEndPoint(IPAddress.Any, Port);
                NetSocket.Bind(localEP);
                // Up to 500 pending connections can queue before they are accepted.
                NetSocket.Listen(500);
                // The listener is passed as the async state so that AcceptCallback can tell
                // whether a later Start has replaced it.
                NetSocket.BeginAccept(new AsyncCallback(AcceptCallback), NetSocket);
            }
            catch (Exception ex)
            {
                // Bind and listen failures are reported here, not thrown to the caller.
                OnErrorReceived("网络服务可能已经被占用", ex);
            }
        }

        /// <summary>
        /// 等待接入监听
        /// </summary>
        private void watchconnecting()
        {
            Socket connection = null;
            IPAddress address = null;
            do
            {
                try
                {
                    // A blocking accept; any failure, including NetSocket being closed, ends the
                    // loop with no report.
                    connection = NetSocket.Accept();
                    address = (connection.RemoteEndPoint as IPEndPoint).Address;
                }
                catch (Exception)
                {
                    return;
                }

                int port = (connection.RemoteEndPoint as IPEndPoint).Port;
                string rAddress = "客户端" + address + ":" +
                                  port + "已连接";
                byte[] bb = Encoding.UTF8.GetBytes(rAddress);
                // The client is sent a UTF-8 greeting with its address and port before it is
                // registered.
                connection.Send(bb);
                string r = connection.RemoteEndPoint.ToString();
                Console.WriteLine(r + "进来了");
                // If the endpoint key is already present, Add throws, and this loop does not catch
                // it.
                socketDic.Add(r, connection);
                // One background thread per client, so these threads do not keep the process
                // alive.
                Thread thread = new Thread(receive);
                thread.IsBackground = true;
                thread.Start(connection);
                connection = null;
            } while (true);
        }


        /// <summary>
        /// 用于接收客户端发来数据的线程操作方法
        /// </summary>
        /// <param name="obj"></param>
        private void receive(object obj)
        {
            Socket tempConnection = obj as Socket;
            do
            {
                // A fresh 1 MiB buffer on each pass; one Receive may return part of a message or
                // several joined together, and this text is decoded as it arrived.
                byte[] result = new byte[1024 * 1024];
                try
                {
                    int receiveLength = tempConnection.Receive(result);
                    string msg = Encoding.UTF8.GetString(result, 0, receiveLength);

                    Console.WriteLine("收到来自：" + tempConnection.RemoteEndPoint?.ToString() + "的消息，内容" +
                                      DateTime.Now.ToString() + "：" +
                                      msg);

                    // Each receive is answered with a fixed UTF-8 acknowledgement.
                    tempConnection.Send(Encoding.UTF8.GetBytes("发送成功"));
                }
                catch (Exception e)
                {
                    // On any failure, the client is removed by its endpoint string and closed, and
                    // the thread ends.
                    socketDic.Remove(tempConnection.RemoteEndPoint.ToString());
                    Console.WriteLine("剩余客户端" + socketDic.Count);
                    Console.WriteLine("错误来自：" + tempConnection.RemoteEndPoint?.ToString() + "，错误信息" + e.Message + "，堆栈：" +
                                      e.StackTrace + ";");
                    tempConnection.Close();
                    return;
                }
                //从客户端接收消息
            } while (true);
        }

        private void StartAcceptClient(object state)
        {
            // The state must be a socket that is already listening.
            Socket serverSocket = (Socket)state;
            while (true)
            {
                try
                {
                    //接收客户端连接
                    Socket clientSocket = serverSocket.Accept();
                    //保存客户端
                    socketDic.Add(clientSocket.RemoteEndPoint.ToString(), clientSocket);
                    //服务器上需要根据事件知道客户端已经连接，因此产生ClientConnected事件
                    if (ConnectionRequested != null)
                    {
                        ConnectionRequested(this, new NetworkSockConnectionRequestEventArgs(clientSocket));
                    }
                    //开始接收客户端消息
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveData), clientSocket);
                }
                catch (Exception e)
                {
                    // Any accept failure ends this loop for good.
                    break;
                }
            }
        }

        private void ReceiveData(object state)
        {
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                Socket listener = (Socket)ar.AsyncState;
                // If the listener was closed by Start or Accept, EndAccept throws
                // ObjectDisposedException, which is ignored below.
                Socket clientSocket = listener.EndAccept(ar);
                string ipString = (clientSocket.RemoteEndPoint as IPEndPoint).Address.ToString();
                socketDic[ipString] = clientSocket;
                if (this.NetState == Enums.SocketState.Listening)
                {
                    // A listener that is no longer NetSocket belongs to an earlier Start, so Close
                    // is called and no new accept is started.
                    if (this.NetSocket != listener)
                    {
                        Close("服务已重新监听！");
                        return;
                    }
                    ConnectionRequested?.Invoke(this, new NetworkSockConnectionRequestEventArgs(clientSocket));
                }

                if (this.NetState == Enums.SocketState.Listening)
                {
                    // The check above returned when NetSocket differed from listener, so this
                    // re-arms that same listener. Each completed accept starts exactly one new
                    // one.
                    this.NetSocket.BeginAccept(new AsyncCallback(AcceptCallback), listener);
                }
                else
                {
                    try
                    {
                        // When NetState is no longer Listening, the listener is closed instead of
                        // being re-armed.
                        listener.Close();
                    }
                    catch (Exception ex)
                    {
                        this.OnErrorReceived("终止连接时遇到问题", ex);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
            }
            catch (SocketException ex)
            {
                // Close is called before the error is reported.
                Close("遇到主动关闭问题");
                this.OnErrorReceived("AcceptCallback发生异常",
                    ex);
            }
            catch (Exception ex)
            {
                this.OnErrorReceived(
                    "AcceptCallback发生异常",
                    ex);
            }

        }

        public void Accept(Socket client)
        {
            try
            {
                // Calls made while not Listening throw here, and the catch below reports that
                // instead of passing it on.
                if (this.NetState != Enums.SocketState.Listening)
                {
                    throw new Exception("该服务器已停止监听，无法处理新的客户端请求，当前状态为：" +
                                        this.NetState.ToString());
                }

                if (this.NetSocket != null)
                {
                    try
                    {
                        this.NetSocket.Close();
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // The listening socket was closed above, so its pending accept ends and no further
                // clients are accepted.
                this.NetSocket = client;
                this.NetSocket.ReceiveBufferSize = this.ByteBuffer.Length;
                this.NetSocket.SendBufferSize = this.ByteBuffer.Length;
                this.SetKeepAlive();
                // Connected is set before Receive, so any later AcceptCallback run no longer
                // starts another accept.
                this.OnChangeState(Enums.SocketState.Connected);
                this.OnConnected(this.NetSocket);
                this.Receive();
            }
            catch (Exception ex)
            {
                this.OnErrorReceived("NetSocket.Accept异常",
                    ex);
            }
        }

        #endregion

    }
}
