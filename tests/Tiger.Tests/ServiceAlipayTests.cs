using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Aop.Api;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service;
using Tiger.MiddleWare.Service.BLL.Alipay;
using Tiger.Utility.Product;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Service's Alipay helper as the service's Alipay2SubmitOrderAndPay joins it, against a gateway
    /// on 127.0.0.1.
    /// </summary>
    [Collection("ServiceHelpers")]
    public class ServiceAlipayTests
    {
        /// <summary>
        /// Answers each gateway call by its method until the given number of calls is served;
        /// gives back the form fields of every call.
        /// </summary>
        private static Task<List<NameValueCollection>> ServeGateway(out string address, int calls, Func<NameValueCollection, string> reply)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string path = "/" + Guid.NewGuid().ToString("N");
            address = "http://127.0.0.1:" + port + path + "/gateway.do";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + path + "/");
            listener.Start();
            return Task.Run(() =>
            {
                List<NameValueCollection> received = new List<NameValueCollection>();
                try
                {
                    while (received.Count < calls)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body;
                        using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        {
                            body = reader.ReadToEnd();
                        }
                        NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                        received.Add(form);
                        byte[] answer = Encoding.UTF8.GetBytes(reply(form));
                        context.Response.ContentType = "application/json;charset=utf-8";
                        context.Response.ContentLength64 = answer.Length;
                        context.Response.KeepAlive = false;
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                    return received;
                }
                finally
                {
                    listener.Close();
                }
            });
        }

        /// <summary>
        /// True when sign is the SHA256withRSA signature of the other non-empty fields, sorted by
        /// name and joined as name=value with '&amp;'.
        /// </summary>
        private static bool SignIsValid(NameValueCollection form, AsymmetricKeyParameter publicKey)
        {
            string content = string.Join("&", form.AllKeys.Where(k => k != "sign" && !string.IsNullOrEmpty(form[k]))
                .OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + form[k]));
            ISigner verifier = SignerUtilities.GetSigner("SHA256withRSA");
            verifier.Init(false, publicKey);
            byte[] data = Encoding.UTF8.GetBytes(content);
            verifier.BlockUpdate(data, 0, data.Length);
            return verifier.VerifySignature(Convert.FromBase64String(form["sign"]));
        }

        [Fact]
        public void BarcodePayPostsASignedRequestAndReadsTheReply()
        {
            // The service's GlobalHelper._Global without a database: the Alipay options read as
            // their defaults.
            Tiger.MiddleWare.Business.GlobalHelper global = (Tiger.MiddleWare.Business.GlobalHelper)FormatterServices.GetUninitializedObject(typeof(Tiger.MiddleWare.Business.GlobalHelper));
            global._MiddleWareArgs = new MiddleWareArgs { Product = new ProductInfo { ProductType = ProductType.Supermarket } };
            GlobalHelper._Global = global;

            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair merchant = generator.GenerateKeyPair();

            string address;
            Task<List<NameValueCollection>> served = ServeGateway(out address, 2, form =>
                form["method"] == "alipay.trade.pay"
                    ? "{\"alipay_trade_pay_response\":{\"code\":\"10000\",\"msg\":\"Success\",\"trade_no\":\"2026121322001\",\"out_trade_no\":\"x\","
                      + "\"buyer_logon_id\":\"159****5620\",\"buyer_user_id\":\"2088102\",\"total_amount\":\"12.50\","
                      + "\"fund_bill_list\":[{\"fund_channel\":\"ALIPAYACCOUNT\",\"amount\":\"12.50\"}]},\"sign\":\"x\"}"
                    : "{\"alipay_trade_query_response\":{\"code\":\"10000\",\"msg\":\"Success\",\"trade_no\":\"2026121322001\",\"trade_status\":\"TRADE_SUCCESS\"},\"sign\":\"x\"}");

            // The gateway address and sign type as the code's settings hold them; the merchant key
            // comes from system options in SQL Server, so the helper's shared client is made here
            // from the same settings and the test's key.
            Config._ServerUrl = address;
            Config._Sign_type = "RSA2";
            Type helper = typeof(Config).Assembly.GetType("Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper");
            RuntimeHelpers.RunClassConstructor(helper.TypeHandle);
            string privateKey = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(merchant.Private).GetDerEncoded());
            helper.GetField("client", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new DefaultAopClient(Config._ServerUrl, Config._AppId, privateKey, "json", Config._Version, Config._Sign_type, null, Config._Charset));

            // The service takes the first character off the sheet number and the barcode.
            W82OrderResult result = new TigerWebService().Alipay2SubmitOrderAndPay("X0012345", "goods", 12.5m, "X287634438256643941", "1001", "01", "T1", "");

            Assert.True(served.Wait(30000), "the gateway was not called twice");
            Assert.True(1 == result.State, result.Desc);
            Assert.Equal("SUCCESS", result.Code);
            Assert.Equal("Success", result.Desc);
            Assert.Equal("2026121322001", result.TradeNO);
            Assert.Equal("159****5620", result.BuyerLogonID);
            Assert.Contains("ALIPAYACCOUNT", result.ExtendParams);

            NameValueCollection pay = served.Result[0];
            Assert.Equal("alipay.trade.pay", pay["method"]);
            Assert.Equal("RSA2", pay["sign_type"]);
            Assert.True(SignIsValid(pay, merchant.Public), "the pay request's sign does not verify");
            JObject biz = JObject.Parse(pay["biz_content"]);
            Assert.Equal("287634438256643941", (string)biz["auth_code"]);
            Assert.Equal("12.5", (string)biz["total_amount"]);
            Assert.Equal("bar_code", (string)biz["scene"]);
            Assert.Equal("0012345", (string)biz["out_trade_no"]);

            // The paid trade's fund bills are asked for next.
            NameValueCollection query = served.Result[1];
            Assert.Equal("alipay.trade.query", query["method"]);
            Assert.Equal("2026121322001", (string)JObject.Parse(query["biz_content"])["trade_no"]);
            Assert.True(SignIsValid(query, merchant.Public));
        }

        [Fact]
        public void TwoRefundsOfASheetSendItsWholeNumberAndARequestNumberEach()
        {
            ServiceHelpersTests.UseGlobalWithoutDatabase();
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            string privateKey = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(generator.GenerateKeyPair().Private).GetDerEncoded());

            string address;
            Task<List<NameValueCollection>> served = ServeGateway(out address, 2, form =>
                "{\"alipay_trade_refund_response\":{\"code\":\"10000\",\"msg\":\"Success\",\"trade_no\":\"2026121322001\"},\"sign\":\"x\"}");
            Type helper = typeof(Config).Assembly.GetType("Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper");
            RuntimeHelpers.RunClassConstructor(helper.TypeHandle);
            helper.GetField("client", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new DefaultAopClient(address, Config._AppId, privateKey, "json", Config._Version, "RSA2", null, Config._Charset));

            // Two partial refunds of the paid sheet 0012345.
            Assert.Equal(1, new TigerWebService().Alipay2RefundOrder("2026121322001", "0012345", 5m).State);
            Assert.Equal(1, new TigerWebService().Alipay2RefundOrder("2026121322001", "0012345", 2.5m).State);

            Assert.True(served.Wait(30000), "the gateway was not called twice");
            JObject first = JObject.Parse(served.Result[0]["biz_content"]);
            JObject second = JObject.Parse(served.Result[1]["biz_content"]);
            Assert.Equal("alipay.trade.refund", served.Result[0]["method"]);
            Assert.Equal("0012345", (string)first["out_trade_no"]);
            Assert.Equal("0012345", (string)second["out_trade_no"]);
            Assert.NotEqual((string)first["out_request_no"], (string)second["out_request_no"]);
        }

        [Fact]
        public void CcbRefundTakesItsStateFromTheBanksResult()
        {
            ServiceHelpersTests.UseGlobalWithoutDatabase();
            string address;
            Task<List<NameValueCollection>> served = ServeGateway(out address, 1, form => "{\"RESULT\":\"1\",\"ORDERID\":\"S0005\",\"ERRCODE\":\"\",\"ERRMSG\":\"\"}");
            Tiger.MiddleWare.Service.BLL.CCB.Config.PayUrl = address.Substring(0, address.LastIndexOf('/'));
            Tiger.MiddleWare.Service.BLL.CCB.Config.MchKey = "0123456789abcdef0123456789abcdef";

            W82RefundResult refund = Tiger.MiddleWare.Service.BLL.CCB.SubmitOrderAndPayHelper.RefundOrder("S0005", "9001");

            Assert.True(served.Wait(10000));
            Assert.True(1 == refund.State, refund.Desc);
        }
    }
}
