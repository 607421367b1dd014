/*
 * Opens an IPv4 TCP connection asynchronously, using the socket and state tracking kept by
 * NetworkBase. Connect requires the Closed state, moves to Connecting and starts BeginConnect.
 * ConnectCallback then finishes the connect, sets the socket up, moves to Connected, raises the
 * connected event and starts receiving. Any failure reports the error and closes the connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Communication.Core.Net.Enums;

namespace Communication.Core.Net
{
    using Socket = System.Net.Sockets.Socket;
    /// <summary>
    /// 网络连接.
    /// </summary>
    [System.Obsolete("请使用 Communication.Core.Socket.CommunicationClient")]
    public class NetworkClient : NetworkBase
    {
        /// <summary>
        /// 连接到服务器.
        /// </summary>
        /// <param name="endPoint">EndPoint.</param>
        public void Connect(IPEndPoint endPoint)
        {
            // Connecting again while connected does nothing; any other non-Closed state throws
            // into the catch below.
            if (this.NetState == SocketState.Connected)
                return;
            try
            {
                if (this.NetState != SocketState.Closed)
                    throw new System.Exception("当前状态不正确,禁止的操作:" + this.NetState);

                this.OnChangeState(SocketState.Connecting);

                // An existing socket is reused; a new one is only created when none is set.
                if (this.NetSocket == null)
                {
                    this.NetSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }

                // The socket is passed as state so the callback can check that NetSocket was not
                // replaced in the meantime.
                this.NetSocket.BeginConnect(endPoint, new AsyncCallback(this.ConnectCallback), this.NetSocket);
            }
            catch (System.Exception ex)
            {
                this.OnErrorReceived("BeginConnect 连接到目标计算机.", ex);
                this.Close("异步连接失败,连接已关闭...");
            }
        }

        #region 异步连接服务器

        /// <summary>
        /// 获取连接到服务器的结果,并为套接字关联一个新的端口.
        /// </summary>
        /// <param name="ar">IAsyncResult</param>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                var s = (Socket)ar.AsyncState;

                s.EndConnect(ar);

                // A stale completion for a replaced socket closes the connection instead of
                // marking it Connected.
                if (this.NetSocket != s)
                {
                    this.Close("连接状态不正确,由此连接事件引发的连接关闭事件....");
                    return;
                }

                if (this.NetState != SocketState.Connecting)
                    throw new System.Exception("当前状态不正确,禁止的操作:" + this.NetState);

                this.NetSocket.ReceiveBufferSize = ByteBuffer.Length;
                this.NetSocket.SendBufferSize = ByteBuffer.Length;

                this.SetKeepAlive();

                this.OnChangeState(SocketState.Connected);

                this.OnConnected(this.NetSocket);

                // Receiving begins only after the state is Connected and listeners have been told.
                this.Receive();
            }
            catch (System.Exception e)
            {
                this.Close("连接关闭:异步连接失败");
                this.OnErrorReceived("EndConnect 来自远程主机的连接尝试失败...", e);
            }
        }

        #endregion 异步连接服务器
    }
}
