using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business.DBAccessHelper;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Service.OtherUtility;
using Tiger.Utility.DbAccess;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Service's service classes: the three hosts as delopyWCF builds them, the terminal licence
    /// count, and the TigerActionBack* dispatch. The service runs with a database that does
    /// not answer (no SQL Server here).
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private readonly string appName = "TigerTestService" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + appName, false);
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The service's business GlobalHelper, its database server a closed loopback port, saved
        /// under the test's own name (another class may have left a global of its own).
        /// </summary>
        private void UseGlobalWithoutDatabase()
        {
            bool state = true;
            Tiger.MiddleWare.Business.Message msg = new Tiger.MiddleWare.Business.Message();
            Tiger.MiddleWare.Business.GlobalHelper global = new Tiger.MiddleWare.Business.GlobalHelper(appName, ref state, ref msg);
            MiddleWareArgs args = new MiddleWareArgs { Port = FreePort(), DatabaseServer = "127.0.0.1," + FreePort(), DatabaseUID = "sa", DatabasePWD = "x", Product = global.SupportSystems[0] };
            Assert.True(global.SaveServiceArgs(args, ref msg));
            global = new Tiger.MiddleWare.Business.GlobalHelper(appName, ref state, ref msg);
            Assert.False(state);
            GlobalHelper._Global = global;
        }

        private static WebHttpBinding RestBinding()
        {
            return new WebHttpBinding { MaxReceivedMessageSize = 2147483647, TransferMode = TransferMode.Streamed };
        }

        [Fact]
        public void ThreeHostsOpenOnOnePortAndAnswer()
        {
            UseGlobalWithoutDatabase();
            string dir = Path.Combine(Path.GetTempPath(), "h17files" + Guid.NewGuid().ToString("N"));
            string name = "Tiger.MiddlewareProxy/Proxy.exe";
            Directory.CreateDirectory(Path.Combine(dir, name));
            File.WriteAllBytes(Path.Combine(Path.Combine(dir, name), "100"), new byte[] { 1, 2, 3 });
            GlobalHelper.fileSvc = new FileUpgradeService(dir, 20, new FileUpgradeDataProvider(), new BandWidthController(256));

            // ObmeNiaService hands its connection string to the app data service when it is made:
            // an executor of the closed port stands for the database only while it is built.
            FieldInfo handler = typeof(MSSQLHandler).GetField("_SqlHandler", BindingFlags.NonPublic | BindingFlags.Static);
            handler.SetValue(null, new MSSqlDbExecutor("Data Source=127.0.0.1," + FreePort() + ";Initial Catalog=x;User ID=sa;Password=x;Connect Timeout=2"));
            ObmeNiaService app;
            try
            {
                app = new ObmeNiaService();
            }
            finally
            {
                handler.SetValue(null, null);
            }

            string root = "http://127.0.0.1:" + FreePort() + "/";
            ServiceHost soap = new ServiceHost(typeof(TigerWebService), new Uri(root));
            soap.AddServiceEndpoint(typeof(IMiddleWare), new BasicHttpBinding { MaxReceivedMessageSize = 2147483647, TransferMode = TransferMode.Streamed }, new Uri(root));
            ServiceHost rest = new ServiceHost(app, new Uri(root + "App/"));
            rest.AddServiceEndpoint(typeof(IObmeNia), RestBinding(), new Uri(root + "App/")).Behaviors.Add(new WebHttpBehavior { DefaultOutgoingResponseFormat = WebMessageFormat.Json });
            ServiceHost upgraded = new ServiceHost(new UpgradeService(), new Uri(root + "Upgraded/"));
            upgraded.AddServiceEndpoint(typeof(IUpgraded), RestBinding(), new Uri(root + "Upgraded/")).Behaviors.Add(new WebHttpBehavior());
            try
            {
                soap.Open();
                rest.Open();
                upgraded.Open();

                // SOAP: the online terminals, none yet.
                ChannelFactory<IMiddleWare> factory = new ChannelFactory<IMiddleWare>(new BasicHttpBinding { MaxReceivedMessageSize = 2147483647 }, root);
                Assert.Equal("[]", Encoding.UTF8.GetString(factory.CreateChannel().GetOnline()));
                factory.Abort();

                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // REST answers JSON, as its operations declare.
                    Assert.Equal("true", client.DownloadString(root + "App/OpenState"));

                    // REST: the cashier pay-way summary asks for the app's session first.
                    Assert.Contains("账户无权限", client.DownloadString(root + "App/get_omc_pay_way?date_period=7D&top=5&identity="));

                    // REST: an option read reports the failed database read.
                    string option = client.DownloadString(root + "App/OMCGetOption?option_key=k");
                    Assert.Contains("获取参数失败", option);

                    // REST: a template set posted as a JSON object is read; this one lacks fields.
                    client.Headers[HttpRequestHeader.ContentType] = "text/plain";
                    Assert.Contains("参数不完整", client.UploadString(root + "App/OMCSetTemplate", "{\"action\":\"1\",\"template_no\":\"1\"}"));

                    // Upgrade: the package list of the file folder.
                    Assert.Contains(name, client.DownloadString(root + "Upgraded/GetFileDescriptions?category=2"));
                }
            }
            finally
            {
                soap.Abort();
                rest.Abort();
                upgraded.Abort();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SoapSendSmsTakesTheGatewayOfTheSettingsUpToItsLicenceCheck()
        {
            UseGlobalWithoutDatabase();
            TcpListener gateway = new TcpListener(IPAddress.Loopback, 0);
            gateway.Start();
            SendSmsHelper.smsSender = new SmsSender { SmsTerrace = SmsTerrace.KLT, SenderAccount = "acct", SenderPassWord = "secret", ServiceUrl = "http://127.0.0.1:" + ((IPEndPoint)gateway.LocalEndpoint).Port };
            string root = "http://127.0.0.1:" + FreePort() + "/";
            ServiceHost soap = new ServiceHost(typeof(TigerWebService), new Uri(root));
            soap.AddServiceEndpoint(typeof(IMiddleWare), new BasicHttpBinding(), new Uri(root));
            try
            {
                soap.Open();
                ChannelFactory<IMiddleWare> factory = new ChannelFactory<IMiddleWare>(new BasicHttpBinding(), root);
                W82RetMsg sent = factory.CreateChannel().SendSms("01", "T1", "13800000000", "hello");
                factory.Abort();
                // The KLT route answers with its registration check: without a registration the
                // gateway gets nothing.
                Assert.False(sent.State);
                Assert.Equal("授权关闭,无法登陆!", sent.Msg);
                Assert.False(gateway.Pending());
            }
            finally
            {
                soap.Abort();
                gateway.Stop();
            }
        }

        [Fact]
        public void CloseEndsTheDatabaseWaitWhileItSleeps()
        {
            string name = MiddleWareController.AppName;
            MiddleWareController.AppName = appName;
            try
            {
                // No settings are saved under the name: Open leaves the database wait to a thread.
                Assert.True(MiddleWareController.Instance.Open());
                Thread wait = (Thread)typeof(MiddleWareController).GetField("dbThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MiddleWareController.Instance);
                for (int i = 0; i < 100 && (wait.ThreadState & ThreadState.WaitSleepJoin) == 0; i++)
                {
                    Thread.Sleep(100);
                }
                MiddleWareController.Instance.Close();
                Assert.True(wait.Join(5000));
            }
            finally
            {
                MiddleWareController.AppName = name;
            }
        }

        [Fact]
        public void ApplyUsersMiddleWareRefusesATerminalBeyondTheLicensedCount()
        {
            UseGlobalWithoutDatabase();
            CheckSelfPosRegister.RegisterInfos[SelfPosType.Phone] = 2;
            string msg = "";
            Assert.True(CheckSelfPosRegister.ApplyUsersMiddleWare(SelfPosType.Phone, "B1", "T1", ref msg));
            Assert.True(CheckSelfPosRegister.ApplyUsersMiddleWare(SelfPosType.Phone, "B1", "T2", ref msg));
            // A terminal already counted comes in again; a third one is refused.
            Assert.True(CheckSelfPosRegister.ApplyUsersMiddleWare(SelfPosType.Phone, "B1", "T1", ref msg));
            Assert.False(CheckSelfPosRegister.ApplyUsersMiddleWare(SelfPosType.Phone, "B1", "T3", ref msg));
            Assert.Equal("用户数超出权限", msg);
        }

        [Fact]
        public void TigerActionBackDispatchesAnActionByName()
        {
            UseGlobalWithoutDatabase();
            TigerWebService service = new TigerWebService();
            // OrderRsaHandler.GetOrder(tigerNo, take): no order server set, so no orders.
            Assert.Equal("[]", service.TigerActionBackJson("T1", "", "", "OrderRsaHandler", "GetOrder", "B1", "P1", "U1", null, null));
            Assert.Equal("[]", Encoding.UTF8.GetString(service.TigerActionBackByte("T1", "", "", "OrderRsaHandler", "GetOrder", "B1", "P1", "U1", null, null)));
            Assert.Throws<MissingMethodException>(() => service.TigerActionBackStr("T1", "", "", "OrderRsaHandler", "NoSuchAction", "B1", "P1", "U1", null, null));
            // Only the handler classes are reachable, not the service's other classes.
            Assert.Throws<MissingMethodException>(() => service.TigerActionBackStr("T1", "", "", "GlobalHelper", "ReCreateGlobalHelper", "B1", "P1", "U1", null, null));
        }

        /// <summary>
        /// The service with a WeChat order query that answers the given states in turn.
        /// </summary>
        private class QueriedService : TigerWebService
        {
            public readonly Queue<int> States;

            public QueriedService(params int[] states)
            {
                States = new Queue<int>(states);
            }

            public override W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo)
            {
                return new W82QueryResult { State = States.Dequeue(), Desc = "" };
            }
        }

        [Fact]
        public void NoCashierStoreQueriesWhileTheCustomerPaysAndStopsAtAClosedOrder()
        {
            UseGlobalWithoutDatabase();
            // The WeChat query's states: 5 still paying, 1 paid, 4 closed.
            QueriedService paying = new QueriedService(5, 1);
            Assert.True(paying.NoCashierStoreRequest("B1", "P1", new NoCashierStorePayFlowInfo { FlowNo = "F1" }).Wait(10000));
            Assert.Empty(paying.States);
            QueriedService closed = new QueriedService(4, 1);
            Assert.True(closed.NoCashierStoreRequest("B1", "P1", new NoCashierStorePayFlowInfo { FlowNo = "F1" }).Wait(10000));
            Assert.Single(closed.States);
        }

        [Fact]
        public void AnUpdateOfAColumnTheModelLacksIsRefusedWithAMessage()
        {
            TigerWebService service = new TigerWebService();
            // The models name these class_name and unit_name; no SQL runs for either.
            Assert.False(service.TYUpdateClassInfo("C1", new[] { "ClassName" }, new W82TYClassInfo()).State);
            Assert.False(service.TYUpdateUnitInfo("U1", new[] { "UnitName" }, new W82TYUnitInfo()).State);
        }
    }
}
