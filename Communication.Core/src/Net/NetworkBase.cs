using System;
using System.Net;
using System.Net.Sockets;
using Communication.Core.Net.Enums;
using Communication.Core.Net.Events;

namespace Communication.Core.Net
{
    /// <summary>
    /// 网络连接基类:状态、接收缓冲、异步接收与关闭.
    /// </summary>
    public abstract class NetworkBase
    {
        /// <summary>
        /// 当前套接字.
        /// </summary>
        protected System.Net.Sockets.Socket NetSocket;

        /// <summary>
        /// 接收缓冲区.
        /// </summary>
        protected byte[] ByteBuffer = new byte[1024 * 8];

        /// <summary>
        /// 当前状态.
        /// </summary>
        public SocketState NetState { get; private set; }

        public event EventHandler<NetworkSockStateChangedEventArgs> StateChanged;
        public event EventHandler<NetworkSockErrorReceivedEventArgs> ErrorReceived;
        public event EventHandler<NetworkSocketConnectedEventArgs> Connected;
        public event EventHandler<NetworkSocketDisconnectedEventArgs> Disconnected;
        public event EventHandler<NetworkSockDataArrivalEventArgs> DataArrival;

        /// <summary>
        /// 改变状态并通知.
        /// </summary>
        protected void OnChangeState(SocketState newState)
        {
            SocketState prevState = NetState;
            NetState = newState;
            StateChanged?.Invoke(this, new NetworkSockStateChangedEventArgs(newState, prevState));
        }

        /// <summary>
        /// 通知错误.
        /// </summary>
        protected void OnErrorReceived(string function, Exception ex)
        {
            ErrorReceived?.Invoke(this, new NetworkSockErrorReceivedEventArgs(function, ex));
        }

        /// <summary>
        /// 通知已连接(远程地址).
        /// </summary>
        protected void OnConnected(System.Net.Sockets.Socket socket)
        {
            Connected?.Invoke(this, new NetworkSocketConnectedEventArgs((socket.RemoteEndPoint as IPEndPoint).Address));
        }

        /// <summary>
        /// 开启套接字保活.
        /// </summary>
        protected void SetKeepAlive()
        {
            NetSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        }

        /// <summary>
        /// 开始异步接收,收到的数据通过 DataArrival 通知.
        /// </summary>
        protected void Receive()
        {
            try
            {
                NetSocket.BeginReceive(ByteBuffer, 0, ByteBuffer.Length, SocketFlags.None, ReceiveCallback, NetSocket);
            }
            catch (Exception ex)
            {
                OnErrorReceived("BeginReceive", ex);
                Close("接收失败,连接已关闭");
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                var s = (System.Net.Sockets.Socket)ar.AsyncState;
                int length = s.EndReceive(ar);
                if (s != NetSocket)
                {
                    return;
                }
                if (length == 0)
                {
                    Close("远程主机已关闭连接");
                    return;
                }
                byte[] data = new byte[length];
                Array.Copy(ByteBuffer, data, length);
                DataArrival?.Invoke(this, new NetworkSockDataArrivalEventArgs(data));
                Receive();
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                OnErrorReceived("EndReceive", ex);
                Close("接收异常,连接已关闭");
            }
        }

        /// <summary>
        /// 关闭连接并通知原因.
        /// </summary>
        public void Close(string reason)
        {
            if (NetSocket != null)
            {
                try
                {
                    NetSocket.Close();
                }
                catch (Exception)
                {
                }
                NetSocket = null;
            }
            if (NetState != SocketState.Closed)
            {
                OnChangeState(SocketState.Closed);
            }
            Disconnected?.Invoke(this, new NetworkSocketDisconnectedEventArgs(reason));
        }
    }
}
