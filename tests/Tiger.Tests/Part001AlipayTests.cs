using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aop.Api;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.UI.Action.Alipay;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// 001 Alipay tab: the shop-query page through its own handlers, against a gateway that
    /// answers on 127.0.0.1. Message boxes the page shows are closed by a timer and counted.
    /// </summary>
    public class Part001AlipayTests
    {
        [Fact]
        public void ShopQueryPageSaysSoWhenNoAlipaySettingsAreLoaded()
        {
            OnUiThread(() =>
            {
                Helper().GetType().GetField("_AlipayInfo").SetValue(Helper(), null);
                int boxes = Closing(() => { new UQueryShop(); });
                Assert.Equal(1, boxes);
            });
        }

        [Fact]
        public void ShopQueryPageShowsTheShopTheGatewayReturns()
        {
            int port = FreePort();
            string body = null;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream))
                {
                    body = WebUtility.UrlDecode(reader.ReadToEnd());
                }
                byte[] reply = Encoding.UTF8.GetBytes("{\"alipay_offline_market_shop_querydetail_response\":{\"code\":\"10000\",\"msg\":\"Success\","
                    + "\"shop_id\":\"2015S1\",\"store_id\":\"B01\",\"main_shop_name\":\"Tiger Shop\",\"brand_name\":\"Tiger\","
                    + "\"wifi\":\"T\",\"parking\":\"F\",\"box\":\"T\",\"avg_price\":\"35.5\",\"address\":\"No.1 Road\"},\"sign\":\"x\"}");
                ctx.Response.ContentType = "application/json;charset=utf-8";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });
            server.Start();
            try
            {
                OnUiThread(() =>
                {
                    object helper = Helper();
                    helper.GetType().GetField("_AlipayInfo").SetValue(helper, null);
                    UQueryShop page = Closing(() => new UQueryShop());
                    helper.GetType().GetField("_AlipayInfo").SetValue(helper, new AlipaySettingInfo { AccessToken = "token-1" });
                    helper.GetType().GetField("AlipayClient", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(helper, new DefaultAopClient("http://127.0.0.1:" + port + "/gateway.do", "app-1", NewPrivateKey(), "json", "1.0", "RSA2", null, "utf-8"));

                    ListView list = Field<ListView>(page, "listView1");
                    // With a window the list raises its selection event (the page's Load, which
                    // reads the database, is not run).
                    IntPtr handle = list.Handle;
                    ListViewItem item = list.Items.Add("2015S1");
                    int boxes = Closing(() => { item.Selected = true; });

                    Assert.Equal(0, boxes);
                    Assert.Equal("Tiger Shop", Field<TextBox>(page, "tb_mainBranchName").Text);
                    Assert.Equal("2015S1", Field<TextBox>(page, "tb_shopID").Text);
                    Assert.Equal("B01", Field<TextBox>(page, "tb_store_id").Text);
                    Assert.True(Field<CheckBox>(page, "cb_wifi").Checked);
                    Assert.False(Field<CheckBox>(page, "cb_parking").Checked);
                    Assert.True(Field<CheckBox>(page, "cb_box").Checked);
                    Assert.Equal(35.5m.ToString(), Field<TextBox>(page, "tb_avg_price").Text);
                });
                Assert.True(server.Join(TimeSpan.FromSeconds(30)), "the gateway was not called");
                Assert.Contains("method=alipay.offline.market.shop.querydetail", body);
                Assert.Contains("app_auth_token=token-1", body);
                Assert.Contains("\"shop_id\":\"2015S1\"", body);
                Assert.Contains("sign=", body);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// The page's shared AlipayHelper (internal to the UI).
        /// </summary>
        private static object Helper()
        {
            Type type = typeof(UQueryShop).Assembly.GetType("Tiger.MiddleWare.UI.Action.Alipay.AlipayHelper");
            return type.GetProperty("_AlipayHelper", BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        private static string NewPrivateKey()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
            return Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(pair.Private).GetDerEncoded());
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static T Field<T>(object control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        /// <summary>
        /// Runs action while a timer closes the message boxes it opens; returns how many it closed.
        /// </summary>
        private static int Closing(Action action)
        {
            int closed = 0;
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal).ToList())
                    {
                        closed++;
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        private static T Closing<T>(Func<T> make)
        {
            T result = default(T);
            Closing(() => { result = make(); });
            return result;
        }

        /// <summary>
        /// Runs body on its own STA thread (as WinForms wants), waiting at most 60 seconds.
        /// </summary>
        private static void OnUiThread(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromSeconds(60)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }
    }
}
