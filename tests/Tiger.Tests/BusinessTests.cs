using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Business.YunDogService;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business.DBAccessHelper;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Business: the global configuration (registry settings, database
    /// connection), the licence check and the cloud clients.
    /// </summary>
    public class BusinessTests : IDisposable
    {
        private readonly string appName = "TigerTest" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + appName, false);
        }

        private GlobalHelper CreateGlobal(out bool state, out Message msg)
        {
            state = true;
            msg = new Message();
            return new GlobalHelper(appName, ref state, ref msg);
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void GlobalConfigWithoutDatabaseReportsFailure()
        {
            bool state;
            Message msg;
            GlobalHelper global = CreateGlobal(out state, out msg);
            // Nothing saved yet: the product check refuses.
            Assert.False(state);
            Assert.Equal("所指定的服务类型无效", msg.ToString());

            MiddleWareArgs args = new MiddleWareArgs { Port = 8123, DatabaseServer = "127.0.0.1," + FreePort(), DatabaseUID = "sa", DatabasePWD = "x", Product = global.SupportSystems[0] };
            Assert.True(global.SaveServiceArgs(args, ref msg));

            CreateGlobal(out state, out msg);
            Assert.False(state);
            Assert.StartsWith("数据库连接", msg.ToString());
            Assert.Null(MSSQLHandler.GetSqlHandler());
        }

        [Fact]
        public void SettingsRoundTripThroughRegistry()
        {
            bool state;
            Message msg;
            GlobalHelper global = CreateGlobal(out state, out msg);
            MiddleWareArgs args = new MiddleWareArgs
            {
                Port = 8124, DatabaseServer = "db-host", DatabaseUID = "u1", DatabasePWD = "p1", Product = global.SupportSystems[1],
                CheckServiceState = false, CheckServiceTime = 60, CheckServiceNumber = 5, MinRun = true, CheckServiceRunState = true,
                CheckServiceRunTime = 7, SyncDateTime = false, SyncTigerDomain = true, LockCode = "LC", AutoReStartSystem = true,
                AutoReStartSystemTime = 45, WritePayLog = false, HttpsTls = true, netwok_speed = 2
            };
            Assert.True(global.SaveServiceArgs(args, ref msg));
            Assert.True(global.SaveServiceOtherArgs(args));

            Assert.True(global.ReLoadServiceArgs(ref msg));
            MiddleWareArgs r = global._MiddleWareArgs;
            Assert.Equal(new object[] { 8124, "db-host", "u1", "p1", global.SupportSystems[1].ProductCode, false, 60, 5, true, true, 7, false, true, "LC", true, 45, false, true, 2 },
                new object[] { r.Port, r.DatabaseServer, r.DatabaseUID, r.DatabasePWD, r.Product.ProductCode, r.CheckServiceState, r.CheckServiceTime, r.CheckServiceNumber, r.MinRun, r.CheckServiceRunState,
                    r.CheckServiceRunTime, r.SyncDateTime, r.SyncTigerDomain, r.LockCode, r.AutoReStartSystem, r.AutoReStartSystemTime, r.WritePayLog, r.HttpsTls, r.netwok_speed });
        }

        [Fact]
        public void MadeUpSerialAndRegistrationAreRefused()
        {
            bool state;
            Message msg;
            GlobalHelper global = CreateGlobal(out state, out msg);
            Assert.False(global.CheckSerailRegister("12345678901234-1234", "98765432109876543210", ref msg));
            Assert.Equal("密钥验证错误，请联系TG客服人员。", msg.ToString());
            // A serial without the expected tail is refused before any arithmetic.
            Assert.False(global.CheckSerailRegister("12345678901234-9999", "98765432109876543210", ref msg));
        }

        [Fact]
        public void LogCleanupDeletesOldFilesOfTheLogFolderOnly()
        {
            bool state;
            Message msg;
            Directory.CreateDirectory(ZaldeRix.Define.LogsPath);
            string log = Path.Combine(ZaldeRix.Define.LogsPath, appName + ".log"), other = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appName + ".config");
            foreach (string f in new[] { log, other })
            {
                File.WriteAllText(f, "x");
                File.SetCreationTime(f, DateTime.Now.AddDays(-41));
                // Mono on Linux gives the earlier of the change and write times as the creation time.
                File.SetLastWriteTime(f, DateTime.Now.AddDays(-41));
            }
            try
            {
                CreateGlobal(out state, out msg).DeleteLogFiles();
                for (int i = 0; i < 100 && File.Exists(log); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.False(File.Exists(log));
                Assert.True(File.Exists(other));
            }
            finally
            {
                File.Delete(other);
            }
        }

        [Fact]
        public void SegmentSentAgainCountsOnceTowardsACompleteDownload()
        {
            Type handlerType = typeof(GlobalHelper).Assembly.GetType("Tiger.MiddleWare.Business.ActionHandler");
            object handler = Activator.CreateInstance(handlerType, true);
            MethodInfo add = handlerType.GetMethod("AddDownLoadPartResult");
            Func<int, byte, bool> send = (index, value) => ((RalriTix.ClientModels.ClientMobileReportResult<bool>)add.Invoke(handler, new object[]
            {
                new RalriTix.Client.Model.ClientDataInteractionInfo { ActionGuid = "g1", CurrentIndex = index, CurrentData = new[] { value, value }, UnitLength = 2, DataTotalCount = 4 }
            })).Result;

            Assert.False(send(0, 1));
            // The first segment comes again while the second is still missing.
            Assert.False(send(0, 1));
            Assert.True(send(1, 2));
            var all = (RalriTix.ClientModels.ClientMobileReportResult<byte[]>)handlerType.GetMethod("GetDownLoadPartResult").Invoke(handler, new object[] { "g1" });
            Assert.Equal(new byte[] { 1, 1, 2, 2 }, all.Result);
        }

        [Fact]
        public async Task DataHelperPostsToItsAddressAndReportsRefusal()
        {
            int port = FreePort();
            FieldInfo address = typeof(TigerDataHelper).GetField("FirstNetWork", BindingFlags.NonPublic | BindingFlags.Static);
            object old = address.GetValue(null);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                string path = null, body = null;
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    path = ctx.Request.Url.AbsolutePath;
                    body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("{\"State\":false,\"Message\":\"refused\"}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
                address.SetValue(null, "http://127.0.0.1:" + port + "/MainService.svc");

                W82NewRetMsg ret = new TigerDataHelper().AddAlipayOtherISVShopPayAuth("shop1", false);

                Assert.Same(server, await Task.WhenAny(server, Task.Delay(10000)));
                Assert.Equal("/MainService.svc/AddAlipayOtherISVShopPayAuth", path);
                Assert.Equal("\"shop1", body);
                Assert.False(ret.State);
                Assert.Equal("refused", ret.Message);
            }
            finally
            {
                listener.Close();
                address.SetValue(null, old);
            }
        }

        [Fact]
        public void DataHelperReportsUnreachableServer()
        {
            FieldInfo address = typeof(TigerDataHelper).GetField("FirstNetWork", BindingFlags.NonPublic | BindingFlags.Static);
            object old = address.GetValue(null);
            try
            {
                address.SetValue(null, "http://127.0.0.1:" + FreePort() + "/MainService.svc");
                W82NewRetMsg ret = new TigerDataHelper().AddAlipayOtherISVShopPayAuth("shop1", false);
                Assert.False(ret.State);
                Assert.False(string.IsNullOrEmpty(ret.Message));
            }
            finally
            {
                address.SetValue(null, old);
            }
        }

        [Fact]
        public void YunDogHelperCallsItsAddressAndReportsRefusal()
        {
            int port = FreePort();
            RefusingLockService service = new RefusingLockService();
            ServiceHost host = new ServiceHost(service, new Uri("http://127.0.0.1:" + port + "/TigerLockService"));
            host.AddServiceEndpoint(typeof(ITigerLockService), new BasicHttpBinding { TransferMode = TransferMode.Streamed }, "");
            host.Open();
            try
            {
                TigerYunDogHelper helper = new TigerYunDogHelper();
                typeof(TigerYunDogHelper).GetField("MainUrl", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(helper, "http://127.0.0.1:" + port + "/TigerLockService");

                W82RetMsg ret = helper.RequestYunDog("SN-1", "MAC-1");

                Assert.Equal("SN-1", service.LastSerialNo);
                Assert.False(ret.State);
                Assert.Equal("refused", ret.Msg);
            }
            finally
            {
                host.Close();
            }
        }

        /// <summary>
        /// A lock-service stand-in that refuses every request.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class RefusingLockService : ITigerLockService
        {
            public string LastSerialNo;

            public TigerLockResultInfoOfstring Login(string serialNo, string macAddress, params string[] parameter)
            {
                LastSerialNo = serialNo;
                return new TigerLockResultInfoOfstring { State = false, Message = "refused" };
            }

            public TigerLockResultInfoOfbase64Binary TigerSoftdog(string guid, int codeLength, byte[] codes, params string[] parameters)
            {
                return new TigerLockResultInfoOfbase64Binary { State = false, Message = "refused" };
            }

            public TigerLockResultInfo RequestYunDog(string serialNo, string macAddress, params string[] parameters)
            {
                LastSerialNo = serialNo;
                return new TigerLockResultInfo { State = false, Message = "refused" };
            }

            public TigerLockResultInfoOfint RequestYunDogState(string serialNo, string macAddress, params string[] parameters)
            {
                LastSerialNo = serialNo;
                return new TigerLockResultInfoOfint { State = false, Message = "refused" };
            }
        }
    }
}
