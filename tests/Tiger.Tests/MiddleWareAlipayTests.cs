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
using static Tiger.Tests.UiTest;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare's Alipay tab: the shop-query page through its own handlers, against a gateway that
    /// answers on 127.0.0.1. Message boxes the page shows are closed by a timer and counted.
    /// </summary>
    public class MiddleWareAlipayTests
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
            Thread server = Gateway(listener, "{\"alipay_offline_market_shop_querydetail_response\":{\"code\":\"10000\",\"msg\":\"Success\","
                + "\"shop_id\":\"2015S1\",\"store_id\":\"B01\",\"main_shop_name\":\"Tiger Shop\",\"brand_name\":\"Tiger\","
                + "\"wifi\":\"T\",\"parking\":\"F\",\"box\":\"T\",\"avg_price\":\"35.5\",\"address\":\"No.1 Road\"},\"sign\":\"x\"}",
                received => body = received);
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

        /// <summary>
        /// Answers the listener's first request with reply and hands its url-decoded body to received.
        /// </summary>
        private static Thread Gateway(HttpListener listener, string reply, Action<string> received)
        {
            Thread server = new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream))
                {
                    received(WebUtility.UrlDecode(reader.ReadToEnd()));
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json;charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
            server.Start();
            return server;
        }

        private static string NewPrivateKey()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
            return Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(pair.Private).GetDerEncoded());
        }

        [Fact]
        public void ShopQueryPageListsTheShopsOfTheNextPage()
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread server = Gateway(listener, "{\"alipay_offline_market_shop_batchquery_response\":{\"code\":\"10000\",\"msg\":\"Success\","
                + "\"current_page_no\":\"2\",\"total_page\":\"2\",\"shop_ids\":[\"2015S2\",\"2015S3\"]},\"sign\":\"x\"}",
                received => { });
            try
            {
                OnUiThread(() =>
                {
                    object helper = Helper();
                    helper.GetType().GetField("_AlipayInfo").SetValue(helper, null);
                    UQueryShop page = Closing(() => new UQueryShop());
                    System.Dynamic.ExpandoObject info = new System.Dynamic.ExpandoObject();
                    ((IDictionary<string, object>)info)["app_auth_token"] = "token-1";
                    helper.GetType().GetField("_AlipayInfo").SetValue(helper, info);
                    helper.GetType().GetField("AlipayClient", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(helper, new DefaultAopClient("http://127.0.0.1:" + port + "/gateway.do", "app-1", NewPrivateKey(), "json", "1.0", "RSA2", null, "utf-8"));
                    MaskedTextBox pageBox = Field<MaskedTextBox>(page, "tb_page");
                    Label pageInfo = Field<Label>(page, "lb_pageinfo");

                    // An empty page box sends nothing and throws nothing.
                    pageBox.Text = "";
                    Assert.Equal(0, Closing(() => Call(page, "btn_nextPage_Click")));

                    pageBox.Text = "1";
                    Assert.Equal(0, Closing(() => Call(page, "btn_nextPage_Click")));
                    Assert.Equal(new[] { "2015S2", "2015S3" }, Field<ListView>(page, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal(string.Format(pageInfo.Tag.ToString(), "2", "2"), pageInfo.Text);
                });
                Assert.True(server.Join(TimeSpan.FromSeconds(30)), "the gateway was not called");
            }
            finally
            {
                listener.Close();
                object helper = Helper();
                helper.GetType().GetField("_AlipayInfo").SetValue(helper, null);
            }
        }
    }
}
