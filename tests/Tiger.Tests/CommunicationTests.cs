using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Communication.Core.Compress;
using Communication.Core.Socket.Client;
using Communication.Core.Socket.Enums;
using Communication.Core.Socket.Message;
using Communication.Core.Socket.Server;
using Newtonsoft.Json;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Communication.Core: a client and a server on 127.0.0.1.
    /// </summary>
    public class CommunicationTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ClientAndServerExchangeMessages()
        {
            int port = FreePort();
            var server = new CommunicationServer(IPAddress.Loopback, port, 10);
            var client = new CommunicationClient(IPAddress.Loopback, port);
            var serverGot = new BlockingCollection<string>();
            var clientGot = new BlockingCollection<string>();
            var connected = new ManualResetEventSlim();
            server.Received += (s, e) =>
            {
                serverGot.Add(Encoding.UTF8.GetString(e.Data));
                server.SendToClient(e.Socket, Encoding.UTF8.GetBytes("pong"));
            };
            client.Received += (s, e) => clientGot.Add(Encoding.UTF8.GetString(e.Data));
            client.Connected += (s, e) => connected.Set();
            try
            {
                server.Start();
                client.Start();
                Assert.True(connected.Wait(10000));
                Assert.Equal(SocketState.Connected, client.SocketState);
                client.Send(Encoding.UTF8.GetBytes("ping"));
                Assert.True(serverGot.TryTake(out string atServer, 10000));
                Assert.Equal("ping", atServer);
                Assert.True(clientGot.TryTake(out string atClient, 10000));
                Assert.Equal("pong", atClient);
            }
            finally
            {
                // Server first: its Stop walks the session list that a receive callback, woken by
                // the client's shutdown, would change under it.
                server.Stop();
                client.Stop();
            }
            Assert.Equal(SocketState.Closed, client.SocketState);
        }

        [Fact]
        public void ClientKeepsItsReplyBesideASecondClientAndSeesTheServerClose()
        {
            int port = FreePort();
            var server = new CommunicationServer(IPAddress.Loopback, port, 10);
            var client = new CommunicationClient(IPAddress.Loopback, port);
            CommunicationClient second = null;
            var clientGot = new BlockingCollection<string>();
            var connected = new ManualResetEventSlim();
            var disconnected = new ManualResetEventSlim();
            var closed = new ManualResetEventSlim();
            server.Received += (s, e) => server.SendToClient(e.Socket, Encoding.UTF8.GetBytes("pong"));
            client.Received += (s, e) => clientGot.Add(Encoding.UTF8.GetString(e.Data));
            client.Connected += (s, e) => connected.Set();
            client.Disconnected += (s, e) => disconnected.Set();
            // The receive loop raises Disconnected just before it sets the state to Closed.
            client.ConnectionStateChanged += (s, e) => { if (client.SocketState == SocketState.Closed) closed.Set(); };
            try
            {
                server.Start();
                client.Start();
                Assert.True(connected.Wait(10000));
                // Made while the first client's receive is pending.
                second = new CommunicationClient(IPAddress.Loopback, port);
                client.Send(Encoding.UTF8.GetBytes("ping"));
                Assert.True(clientGot.TryTake(out string atClient, 10000));
                Assert.Equal("pong", atClient);
                server.Stop();
                Assert.True(disconnected.Wait(10000));
                Assert.True(closed.Wait(10000));
            }
            finally
            {
                server.Stop();
                client.Stop();
                second?.Dispose();
            }
        }

        [Fact]
        public void ClientWithExpireVerifyReconnectsAfterThreeSilentMinutes()
        {
            int port = FreePort();
            var server = new CommunicationServer(IPAddress.Loopback, port, 10);
            var client = new CommunicationClient(IPAddress.Loopback, port) { EnableExpireVerify = true };
            var connected = new SemaphoreSlim(0);
            client.Connected += (s, e) => connected.Release();
            try
            {
                client.RefreshSession();
                server.Start();
                client.Start();
                Assert.True(connected.Wait(10000));
                client.AutomaticReconnect = true;
                // Nothing heard for four minutes.
                typeof(CommunicationClient).GetProperty("LastRefreshDateTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(client, DateTime.Now.AddMinutes(-4));
                Assert.True(connected.Wait(10000));
            }
            finally
            {
                client.AutomaticReconnect = false;
                server.Stop();
                client.Stop();
            }
        }

        [Fact]
        public void ServerWithExpireVerifyClosesASessionNotRefreshedInTime()
        {
            int port = FreePort();
            var server = new CommunicationServer(IPAddress.Loopback, port, 10) { EnableExpireVerify = true };
            // One second, checked every second, in place of three minutes.
            typeof(CommunicationServer).GetField("_BEATTIM", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(server, 1000);
            var client = new CommunicationClient(IPAddress.Loopback, port);
            var disconnected = new ManualResetEventSlim();
            client.Disconnected += (s, e) => disconnected.Set();
            try
            {
                server.Start();
                client.Start();
                Assert.True(disconnected.Wait(10000));
            }
            finally
            {
                server.Stop();
                client.Stop();
            }
        }

        [Fact]
        public void ServerSendsHeartbeatThatClientCanDecode()
        {
            int port = FreePort();
            var server = new CommunicationServer(IPAddress.Loopback, port, 10) { KeepAlive = true, KEEPALIVE_BEATTIM = 3000 };
            var client = new CommunicationClient(IPAddress.Loopback, port);
            var clientGot = new BlockingCollection<byte[]>();
            client.Received += (s, e) => clientGot.Add(e.Data);
            try
            {
                server.Start();
                client.Start();
                Assert.True(clientGot.TryTake(out byte[] data, 15000));
                var beat = JsonConvert.DeserializeObject<MessageContent>(Encoding.UTF8.GetString(CompressByte.Decompress(data)));
                Assert.Equal(SocketMassageType.Message, beat.SocketMassageType);
                Assert.Equal("STILL_ALIVE", beat.Content);
            }
            finally
            {
                // Server first: its Stop walks the session list that a receive callback, woken by
                // the client's shutdown, would change under it.
                server.Stop();
                client.Stop();
            }
        }
    }
}
