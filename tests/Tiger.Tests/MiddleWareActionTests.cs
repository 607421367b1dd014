using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.UI;
using Tiger.MiddleWare.UI.Action;
using Tiger.MiddleWare.UI.OpenedFunctionCheck;
using Xunit;
using Business = Tiger.MiddleWare.Business;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare, the integration tiles and settings tabs (Action/): the function each
    /// tile builds, a tab inside the opening dialog, the UMPay test page's call to the service, and
    /// the UI's check of the service and hand-over of pay settings.
    /// Runs under Xvfb; the message boxes the code shows are closed and their texts kept.
    /// </summary>
    public class MiddleWareActionTests : IDisposable
    {
        private readonly string appName = "TigerTest" + Guid.NewGuid().ToString("N");
        private readonly List<string> shown = new List<string>();

        public MiddleWareActionTests()
        {
            // A business GlobalHelper with nothing saved: no product and no database.
            bool state = true;
            Business.Message msg = new Business.Message();
            Tiger.MiddleWare.UI.GlobalHelper._Global = new Business.GlobalHelper(appName, ref state, ref msg);
            // As after a start that reached the service: the pages' threaded calls go ahead.
            Tiger.MiddleWare.UI.GlobalHelper._GlobalState = true;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + appName, false);
        }

        /// <summary>
        /// Runs body on its own STA thread, waiting at most 60 seconds, while a timer closes the
        /// message boxes the code opens (on this or another thread) and keeps their texts.
        /// </summary>
        private void OnUiThread(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated).ToList())
                        {
                            lock (shown)
                            {
                                shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                            }
                            f.BeginInvoke(new Action(f.Close));
                        }
                    };
                    timer.Start();
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromSeconds(60)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("on the UI thread", error);
            }
        }

        /// <summary>
        /// Keeps the UI thread running until a shown message matches, at most 20 seconds.
        /// </summary>
        private bool WaitShown(Func<string, bool> match)
        {
            for (int i = 0; i < 200; i++)
            {
                lock (shown)
                {
                    if (shown.Any(match))
                    {
                        return true;
                    }
                }
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return false;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        [Fact]
        public void EachTileBuildsItsFunctionAndTabAndShowsUnsetSettingsAsOff()
        {
            OnUiThread(() =>
            {
                const string A = "Tiger.MiddleWare.UI.Action.";
                // The tile's type, the function it builds and the tab that function hands to FunctionBase.
                Dictionary<OpenToolType, string[]> tiles = new Dictionary<OpenToolType, string[]>
                {
                    { OpenToolType.支付宝支付, new[] { "Alipay.AlipayFunction", "Alipay.UAlipayTab" } },
                    { OpenToolType.翼支付, new[] { "BestPay.BestFunction", "BestPay.UBestPayTab" } },
                    { OpenToolType.日结备份, new[] { "DaysumBak.DaysumBakFunction", "DaysumBak.UDaysumBakTab" } },
                    { OpenToolType.哪划算, new[] { "NHS.NHSFunction", "NHS.UNHSTab" } },
                    { OpenToolType.零钱包, new[] { "LQB.LQBFunction", "LQB.ULQBTab" } },
                    { OpenToolType.移动商务APP, new[] { "MoblieApp.MoblieAppFunction", "MoblieApp.MoblieAppTab" } },
                    { OpenToolType.微手机助手, new[] { "MobileAssistant.MobileAssistantFunction", "MobileAssistant.UMobileAssistantTab" } },
                    { OpenToolType.微信扫码购, new[] { "WechatScanCodeBuy.ScanCodeBuyFunction", "WechatScanCodeBuy.UScanCodeBuyTab" } },
                    { OpenToolType.华联OK支付, new[] { "OkPay.OkPayFunction", "OkPay.OkPayTab" } },
                    { OpenToolType.运营监控中心, new[] { "OMC.OMCFunction", "OMC.OMCTab" } },
                    { OpenToolType.前台随机中奖, new[] { "Prize.PrizeFunction", "Prize.UPrizeTab" } },
                    { OpenToolType.供应链管理系统, new[] { "SupplierQuery.SupplierQueryFunction", "SupplierQuery.USupplierQueryTab" } },
                    { OpenToolType.泰格PAY, new[] { "TigerPay.TigerPayFunction", "TigerPay.UTigerPayTab" } },
                    { OpenToolType.安卓自助收银, new[] { "TigerSelfPay.TigerSelfPayFunction", "TigerSelfPay.UTigerSelfPayTab" } },
                    { OpenToolType.安卓掌上收银, new[] { "TigerSelfPay.TigerMobilePayFunction", "TigerSelfPay.UTigerMobilePayTab" } },
                    { OpenToolType.移动和包支付, new[] { "UMpay.UMpayFunction", "UMpay.UUMpayTab" } },
                    { OpenToolType.微信支付, new[] { "Wechat.WechatFunction", "Wechat.UWechatTab" } },
                    { OpenToolType.支付宝扫码购, new[] { "AlipayScanCodeBuy.ScanCodeBuyFunction", "AlipayScanCodeBuy.UScanCodeBuyTab" } },
                    { OpenToolType.美团接口, new[] { "MeiTuan.MeiTuanFunction", "MeiTuan.UMeiTuanTab" } },
                    { OpenToolType.电子发票开票, new[] { "Invoice.BaseFunction", "Invoice.UBaseTab" } },
                    { OpenToolType.积分付款, new[] { "IntegralPay.IntegralPayFunction", "IntegralPay.UIntegralPayTab" } },
                    { OpenToolType.云闪付, new[] { "YunPay.YunPayFunction", "YunPay.UYunPayTab" } },
                };
                foreach (KeyValuePair<OpenToolType, string[]> tile in tiles)
                {
                    // As the settings window's designer sets it.
                    UFuncationButton button = new UFuncationButton { BtnIndex = tile.Key };
                    object function = Field<object>(button, "FuncationHandler");
                    Assert.Equal(A + tile.Value[0], function.GetType().FullName);
                    Assert.Equal(A + tile.Value[1], typeof(FunctionBase).GetField("OpenTab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(function).GetType().FullName);
                    // No option is stored (there is no database), so the tile shows the function as off.
                    Assert.Equal("未开启", Field<Label>(button, "lb_state").Text);
                }
            });
        }

        [Fact]
        public void TabOpensOnItsSettingsPageAndSaysWhyNothingLoaded()
        {            OnUiThread(() =>
            {
                FunctionBase function = new Tiger.MiddleWare.UI.Action.TigerSelfPay.TigerMobilePayFunction("TigerMobile");
                Control tab = (Control)typeof(FunctionBase).GetField("OpenTab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(function);
                // The dialog FunctionBase.OpenFunction shows, here without waiting for it to close.
                using (FrmOpenOption form = new FrmOpenOption(tab, "", "TigerMobile"))
                {
                    form.Show();
                    // The tab opens on its base page (the bag settings) in the panel it looks for.
                    Panel page = (Panel)form.Controls["panel2"];
                    Assert.True(page.Controls.ContainsKey("btn_base"));
                    Assert.Equal(0, form.Controls.GetChildIndex(page));
                    // The settings cannot be read (there is no database), and the page says so.
                    Assert.True(WaitShown(t => t.Contains("获取数据库钱柜信息发生异常")), string.Join("\n", shown));
                    form.Close();
                }
            });
        }

        [Fact]
        public void UMPayTestPageQueriesTheServiceAtItsAddress()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                string action = null, body = null;
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    action = ctx.Request.Headers["SOAPAction"];
                    body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                });

                OnUiThread(() =>
                {
                    using (FrmFunctionTest form = new FrmFunctionTest(OpenToolType.移动和包支付, "UMpay"))
                    {
                        form.Show();
                        UUMPay page = form.Controls.Find("panel_test", false)[0].Controls.OfType<UUMPay>().Single();
                        Field<TextBox>(page, "tb_url").Text = "http://127.0.0.1:" + port + "/";
                        Field<TextBox>(page, "tb_branchNo").Text = "0001";
                        Field<TextBox>(page, "tb_posid").Text = "01";
                        Field<TextBox>(page, "tb_sheetNo").Text = "SHEET42";
                        Field<Button>(page, "btn_query").PerformClick();

                        // The call runs on a worker thread that hands back to this one, so this one keeps
                        // pumping while it waits.
                        for (int i = 0; i < 200 && !server.IsCompleted; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        Assert.True(server.IsCompleted, string.Join("\n", shown));
                        Assert.Equal("\"http://tempuri.org/IMiddleWare/UMPayQueryOrder\"", action);
                        Assert.Contains("SHEET42", body);
                        // The refused call comes back to the page as an error message.
                        Assert.True(WaitShown(t => t.Contains("错误")), string.Join("\n", shown));
                        form.Close();
                    }
                });
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ServiceCheckAndPayParameterReachTheServiceOnItsSavedPort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/App/");
            listener.Start();
            try
            {
                List<string> requests = new List<string>();
                Task server = Task.Run(() =>
                {
                    // As the service's /App/ host answers: OpenState gives true, EditPayParameter
                    // the reload's message (empty when reloaded).
                    foreach (string reply in new[] { "true", "\"\"" })
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                        byte[] body = Encoding.UTF8.GetBytes(reply);
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                });

                // The port the settings window saved.
                Tiger.MiddleWare.UI.GlobalHelper._Global._MiddleWareArgs = new Tiger.MiddleWare.Models.MiddleWareArgs { Port = port };
                Type client = typeof(FrmMain).Assembly.GetType("Tiger.MiddleWare.UI.WCFClient");
                Assert.True((bool)client.GetMethod("TestServer").Invoke(null, new object[] { 1 }));
                object[] args = { "alipay", null, 1 };
                Assert.True((bool)client.GetMethod("EditPayParameter").Invoke(null, args), (string)args[1]);
                Assert.True(server.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { "GET /App/OpenState ", "POST /App/EditPayParameter Code=alipay" }, requests);
                Assert.Equal("\"\"", args[1]);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// The shared executor on a SQLite file, keeping every connection it hands out.
        /// </summary>
        private class KeptConnections : DataAccessTests.SQLiteExecutor
        {
            public readonly List<System.Data.IDbConnection> Given = new List<System.Data.IDbConnection>();

            public KeptConnections(string path) : base(path)
            {
            }

            public override System.Data.IDbConnection GetConnection()
            {
                System.Data.IDbConnection conn = base.GetConnection();
                Given.Add(conn);
                return conn;
            }
        }

        [Fact]
        public void SettingsReadAndFailedSaveLeaveNoConnectionOpen() => DataAccessTests.OnOwnThread(() =>
        {
            string path = Path.Combine(Path.GetTempPath(), "actions_" + Guid.NewGuid().ToString("N") + ".sqlite");
            FieldInfo handler = typeof(Business.DBAccessHelper.MSSQLHandler).GetField("_SqlHandler", BindingFlags.NonPublic | BindingFlags.Static);
            KeptConnections db = new KeptConnections(path);
            handler.SetValue(null, db);
            try
            {
                db.ExecuteNonQuery("CREATE TABLE com_compara (cid TEXT, ccode TEXT, cname TEXT); INSERT INTO com_compara VALUES ('00000000052', 'G1', 'Gold');" +
                    "CREATE TABLE t_vip_region (V_GuId TEXT, V_Name TEXT); INSERT INTO t_vip_region VALUES ('R1', 'North')");
                Tiger.MiddleWare.UI.GlobalHelper._Global._MiddleWareArgs = new Tiger.MiddleWare.Models.MiddleWareArgs { Product = new Tiger.Utility.Product.ProductInfo { ProductType = Tiger.Utility.Product.ProductType.DMSZhuChang } };
                Func<string, string, object[], object> call = (type, method, args) =>
                {
                    Type t = typeof(FrmMain).Assembly.GetType("Tiger.MiddleWare.UI.Action." + type);
                    object helper = t.GetProperty(type.EndsWith("LQBHelper") ? "_LqbHelper" : "_scbHelper").GetValue(null);
                    return t.GetMethod(method).Invoke(helper, args);
                };
                // The member lists of the VIP defaults page are read and their readers closed.
                Assert.Equal("North", ((List<Tiger.MiddleWare.Models.ListSource>)call("TigerSelfPay.TigerSelfPayHelper", "GetVipRegion", new object[0]))[0].Name);
                Assert.Equal("Gold", ((List<Tiger.MiddleWare.Models.ListSource>)call("WechatScanCodeBuy.ScanCodeBuyHelper", "GetVipType", new object[0]))[0].Name);
                // The withdrawal-limit scripts fail at the database: the save reports it and gives its transaction back.
                Assert.False((bool)call("LQB.LQBHelper", "SaveLQBSetting", new object[] { new LQBSettingInfo(), "" }));
                // So do the bag save and the Alipay instalment save, whose statements fail here too.
                Assert.False((bool)call("TigerSelfPay.TigerSelfPayHelper", "SaveTigerSelfPayBags", new object[] { new List<string> { "A" }, "" }));
                Assert.False(Tiger.MiddleWare.UI.GlobalHelper._Global.SaveAlipayFQSetting(new Dictionary<string, string> { { "fq", "1" } }).State);
                Assert.All(db.Given, c => Assert.Equal(System.Data.ConnectionState.Closed, c.State));
            }
            finally
            {
                handler.SetValue(null, null);
                File.Delete(path);
            }
        });

        [Fact]
        public void BagCapacityAddedTwiceIsListedOnce()
        {
            OnUiThread(() =>
            {
                // The bags cannot be read (there is no database): the page says so and starts empty.
                var page = new Tiger.MiddleWare.UI.Action.TigerSelfPay.UBagsSet();
                Field<TextBox>(page, "tb_item_no").Text = "500";
                MethodInfo add = page.GetType().GetMethod("btn_addWechats_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                add.Invoke(page, new object[] { null, EventArgs.Empty });
                add.Invoke(page, new object[] { null, EventArgs.Empty });

                ListView bags = Field<ListView>(page, "list_Bags");
                Assert.Equal(1, bags.Items.Count);
                Assert.Equal("500", bags.Items[0].Text);
            });
        }
    }
}
