using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Service.BLL.business;
using Tiger.MiddleWare.Service.BLL.lib;
using Tiger.MiddleWare.Service.BLL.WebServer;
using Tiger.MiddleWare.Service.Sms.KLT;
using Tiger.MiddleWare.Service.DBUpdate;
using Tiger.MiddleWare.Service.OtherUtility;
using Tiger.NewHandler.Handler;
using Tiger.Utility.Product;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Service's helpers: database update, upgrade services, WeChat Pay, SMS, licence.
    /// </summary>
    [Collection("ServiceHelpers")]
    public class ServiceHelpersTests
    {
        /// <summary>
        /// Stands where the service passes its business GlobalHelper: the product and a database
        /// that records what it is asked to run.
        /// </summary>
        public class RecordingGlobal
        {
            public MiddleWareArgs _MiddleWareArgs;
            public RecordingDb Db = new RecordingDb();

            public RecordingGlobal(ProductType productType)
            {
                _MiddleWareArgs = new MiddleWareArgs { Product = new ProductInfo { ProductType = productType } };
            }

            public RecordingDb GetDBHelper()
            {
                return Db;
            }
        }

        public class RecordingDb
        {
            public List<string> Executed = new List<string>();

            public bool TestConnection()
            {
                return true;
            }

            public int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
            {
                Executed.Add(sql);
                if (sql.Contains("ReceCode"))
                {
                    throw new InvalidOperationException("column exists");
                }
                return 0;
            }
        }

        [Fact]
        public void DbUpdatePicksScriptsOfTheProductInIndexOrder()
        {
            RecordingGlobal supermarket = new RecordingGlobal(ProductType.Supermarket);
            string error;
            Assert.True(ProductUtility.ExecuteDBUpdate(supermarket, new SqlDefinitions().SqlList, null, out error));
            // Only the ProductType.All statements, lowest ExecuteIndex first; a failing one is
            // reported and the rest still run.
            Assert.DoesNotContain(supermarket.Db.Executed, s => s.Contains("IsUploadSuccess") || s.Contains("RetrieveLossMaxCount"));
            Assert.Contains("ShowOrderchannel", supermarket.Db.Executed.First());
            Assert.Contains("create index", supermarket.Db.Executed.Last());
            Assert.Contains("column exists", error);

            RecordingGlobal card = new RecordingGlobal(ProductType.MiroVia_Client_RetailCard_New);
            Assert.True(ProductUtility.ExecuteDBUpdate(card, new SqlDefinitions().SqlList, null, out error));
            Assert.Contains("IsUploadSuccess", card.Db.Executed.First());
            Assert.Contains(card.Db.Executed, s => s.Contains("RetrieveLossMaxCount"));
        }

        [Fact]
        public void DbUpdateRunsFunctionScriptsBatchByBatch()
        {
            RecordingGlobal premier = new RecordingGlobal(ProductType.Premier);
            string error;
            Assert.True(ProductUtility.ExecuteDBUpdate(premier, new FuncDefinitions().Functions, null, out error));
            Assert.Equal(6, premier.Db.Executed.Count);
            Assert.DoesNotContain(premier.Db.Executed, s => s.Split('\n').Any(l => l.Trim() == "GO"));
            Assert.StartsWith("IF OBJECT_ID('sp_u_versoft_GetBranches')", premier.Db.Executed[0].Trim());

            RecordingGlobal vip = new RecordingGlobal(ProductType.WeChat);
            Assert.True(ProductUtility.ExecuteDBUpdate(vip, new FuncDefinitions().Functions, null, out error));
            Assert.Equal(2, vip.Db.Executed.Count);
        }

        public class FlagRow
        {
            public bool Enabled { get; set; }
        }

        [Fact]
        public void FalseBitColumnFillsAFalseFlag()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Enabled", typeof(bool));
            table.Rows.Add(false);
            table.Rows.Add(true);

            Assert.False(((FlagRow)CommonHelper.ConvertToModel(new FlagRow { Enabled = true }, table.Rows[0])).Enabled);
            Assert.True(((FlagRow)CommonHelper.ConvertToModel(new FlagRow(), table.Rows[1])).Enabled);
            using (DataTableReader reader = table.CreateDataReader())
            {
                Assert.True(reader.Read());
                Assert.False(((FlagRow)CommonHelper.ConvertToModel(new FlagRow { Enabled = true }, reader)).Enabled);
            }
        }

        [Fact]
        public void FileUpgradeServiceListsAndHandsOutPackageFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h7files" + Guid.NewGuid().ToString("N"));
            string name = "Tiger.MiddlewareProxy/Proxy.exe";
            long ticks = new DateTime(2020, 1, 1).Ticks;
            string path = Path.Combine(Path.Combine(dir, name), ticks.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] content = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, content);
            try
            {
                using (FileUpgradeService service = new FileUpgradeService(dir, 20, new FileUpgradeDataProvider(), new BandWidthController(256)))
                {
                    // The category is a bit mask: 2 takes categories 2 and 3, not the Mdm files of 1.
                    FileDescription[] listed = service.GetFileDescriptions(2);
                    Assert.Equal(new[] { "Tiger.MiddlewareLocationStrategy/Location.exe", name }, listed.Select(f => f.Name).OrderBy(n => n));
                    Assert.Equal(ticks, listed.Single(f => f.Name == name).Time);

                    FileMd5QueryResult md5 = service.StartGetFile(name, ticks);
                    Assert.True(md5.Success);
                    Assert.Equal(100, md5.Size);
                    Assert.Equal(content.GetMD5(), md5.Md5);

                    PackageResult package = service.GetFile(name, ticks, 40);
                    Assert.True(package.Success);
                    Assert.Equal(60, BitConverter.ToInt32(package.Content, 0));
                    Assert.Equal(content.Skip(40), package.Content.Skip(6));

                    Assert.Equal(VersionQueryError.VersionNotFound, service.GetFile(name, ticks + 1, 0).Error);
                    Assert.Equal(VersionQueryError.SoftNotFound, service.StartGetFile("none", ticks).Error);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        public class FolderUpgradeData : ISoftUpgradeDataProvider
        {
            public event EventHandler<VersionChangedEventArgs> Changed;

            public bool IsValid(string softwareId)
            {
                return softwareId == "pos";
            }

            public IEnumerable<UpgradeItem> GetUpgradeItems()
            {
                return new[] { GetUpgradeItem("pos") };
            }

            public UpgradeItem GetUpgradeItem(string softwareId)
            {
                return new UpgradeItem { SoftwareId = "pos", AvailableVersions = new[] { "1.0", "1.1" }, LatestVersion = "1.1" };
            }

            public byte[] GetFile(string softwareId, string ver)
            {
                return new byte[] { 9, 9, 9 };
            }
        }

        [Fact]
        public void SoftUpgradeServiceHandsOutTheVersionsOfAFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h7soft" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "pos"));
            File.WriteAllBytes(Path.Combine(Path.Combine(dir, "pos"), "1.1"), new byte[] { 1, 2, 3, 4, 5 });
            try
            {
                using (SoftUpgradeService service = new SoftUpgradeService(dir, new FolderUpgradeData(), new BandWidthController(256)))
                {
                    VersionQueryResult latest = service.GetLatestVersion("pos");
                    Assert.True(latest.Success);
                    Assert.Equal("1.1", latest.Version);
                    Assert.Equal(5, latest.Size);

                    PackageResult package = service.GetPackage("pos", "1.1", 1);
                    Assert.Equal(new byte[] { 2, 3, 4, 5 }, package.Content.Skip(6));

                    // A version not on disk is fetched from the provider and kept in the folder.
                    Assert.Equal(new byte[] { 9, 9, 9 }, service.GetPackage("pos", "1.0", 0).Content.Skip(6));
                    Assert.True(File.Exists(Path.Combine(Path.Combine(dir, "pos"), "1.0")));

                    Assert.Equal(VersionQueryError.SoftNotFound, service.GetPackage("none", "1.0", 0).Error);
                    Assert.False(service.GetLatestVersion("none").Success);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    
        /// <summary>
        /// The service's GlobalHelper._Global as a run without a database has it: the product
        /// arguments loaded, no database connection (settings read as their defaults). The class
        /// runs on its own (see its collection), so no other test swaps this global meanwhile.
        /// </summary>
        internal static void UseGlobalWithoutDatabase()
        {
            Tiger.MiddleWare.Business.GlobalHelper global = (Tiger.MiddleWare.Business.GlobalHelper)FormatterServices.GetUninitializedObject(typeof(Tiger.MiddleWare.Business.GlobalHelper));
            global._MiddleWareArgs = new MiddleWareArgs { Product = new ProductInfo { ProductType = ProductType.Supermarket } };
            Tiger.MiddleWare.Service.GlobalHelper._Global = global;
        }

        /// <summary>
        /// Serves one request on a free loopback port and answers it with reply; gives back the
        /// path (below address) and body it got.
        /// </summary>
        private static Task<string> ServeOnce(out string address, Func<HttpListenerRequest, string, string> reply)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A path of its own, so no other listener of the process answers in its place.
            string path = "/" + Guid.NewGuid().ToString("N");
            address = "http://127.0.0.1:" + port + path;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            return Task.Run(() =>
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    byte[] answer = Encoding.UTF8.GetBytes(reply(context.Request, body));
                    context.Response.ContentLength64 = answer.Length;
                    context.Response.KeepAlive = false;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                    return context.Request.RawUrl.Substring(path.Length) + "\n" + body;
                }
                finally
                {
                    listener.Close();
                }
            });
        }

        private static string WxSign(IDictionary<string, string> fields, string key)
        {
            string text = string.Join("&", fields.Where(f => f.Key != "sign" && f.Value != "").OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value)) + "&key=" + key;
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        [Fact]
        public void OmcWebServerServesAListedPage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "h1omc" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "dispatch.html"), "dispatch page");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            try
            {
                Assert.True(OMCWebServer.Initialize(port, dir, "OmcService").Start());
                using (WebClient client = new WebClient())
                {
                    // dispatch.html is on the page list and needs no terminal check.
                    Assert.Equal("dispatch page", client.DownloadString("http://127.0.0.1:" + port + "/dispatch.html"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WechatMicroPayPostsASignedRequestAndReadsTheReply()
        {
            UseGlobalWithoutDatabase();
            WxPayConfig.APPID = "wx0001";
            WxPayConfig.MCHID = "1900001";
            WxPayConfig.KEY = "0123456789abcdef0123456789abcdef";
            WxPayConfig.IP = "127.0.0.1";
            string address;
            Task<string> served = ServeOnce(out address, (request, body) =>
            {
                Dictionary<string, string> reply = new Dictionary<string, string>
                {
                    { "return_code", "SUCCESS" }, { "result_code", "SUCCESS" }, { "transaction_id", "4200001" },
                    { "openid", "o-buyer" }, { "coupon_fee", "150" }, { "nonce_str", "n1" }
                };
                reply["sign"] = WxSign(reply, WxPayConfig.KEY);
                return "<xml>" + string.Concat(reply.Select(f => "<" + f.Key + "><![CDATA[" + f.Value + "]]></" + f.Key + ">")) + "</xml>";
            });
            WxPayConfig.API_URL = address;

            W82OrderResult result = MicroPay.Run("01", "T1", "S0001", "goods", 1250, "134567890123456789", null);

            Assert.True(1 == result.State, result.Desc);
            Assert.Equal("4200001", result.TradeNO);
            Assert.Contains("\"coupon_fee\":1.5", result.ExtendParams);
            Assert.True(served.Wait(10000));
            string[] parts = served.Result.Split(new[] { '\n' }, 2);
            Assert.Equal("/pay/micropay", parts[0]);
            Dictionary<string, string> sent = XElement.Parse(parts[1]).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Assert.Equal("134567890123456789", sent["auth_code"]);
            Assert.Equal("1250", sent["total_fee"]);
            Assert.Equal("S0001", sent["out_trade_no"]);
            Assert.Equal("1900001", sent["mch_id"]);
            Assert.Equal(WxSign(sent, WxPayConfig.KEY), sent["sign"]);
        }

        [Fact]
        public void WechatReplyWithAWrongSignatureIsNotTakenAsPaid()
        {
            UseGlobalWithoutDatabase();
            WxPayConfig.KEY = "0123456789abcdef0123456789abcdef";
            string address;
            Task<string> served = ServeOnce(out address, (request, body) =>
                "<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code><transaction_id>42</transaction_id><sign>00</sign></xml>");
            WxPayConfig.API_URL = address;

            W82OrderResult result = MicroPay.Run("01", "T1", "S0002", "goods", 100, "134567890123456789", null);

            Assert.True(served.Wait(10000));
            Assert.Equal(-1, result.State);
            Assert.Null(result.TradeNO);
        }

        [Fact]
        public void WechatFacePayBankErrorIsLeftToAQuery()
        {
            UseGlobalWithoutDatabase();
            WxPayConfig.KEY = "0123456789abcdef0123456789abcdef";
            string address;
            Task<string> served = ServeOnce(out address, (request, body) =>
            {
                Dictionary<string, string> reply = new Dictionary<string, string>
                {
                    { "return_code", "SUCCESS" }, { "result_code", "FAIL" }, { "err_code", "BANKERROR" }, { "nonce_str", "n2" }
                };
                reply["sign"] = WxSign(reply, WxPayConfig.KEY);
                return "<xml>" + string.Concat(reply.Select(f => "<" + f.Key + "><![CDATA[" + f.Value + "]]></" + f.Key + ">")) + "</xml>";
            });
            WxPayConfig.API_URL = address;

            W82OrderResult result = Tiger.MiddleWare.Service.BLL.Wechat.business.FacePay.Run("01", "T1", "S0003", "goods", 100, "facecode", "o-buyer", null);

            Assert.True(served.Wait(10000));
            Assert.Equal("/pay/facepay", served.Result.Split('\n')[0]);
            // The bank has not said whether the buyer paid: unknown (4), for the till to query.
            Assert.Equal(4, result.State);
        }

        [Fact]
        public void CcbPaySendsTheOrderItSigned()
        {
            UseGlobalWithoutDatabase();
            string address;
            Task<string> served = ServeOnce(out address, (request, body) =>
                "{\"RESULT\":\"1\",\"ORDERID\":\"S0004\",\"TRACEID\":\"9001\",\"QRCODETYPE\":\"ICBCWAP.pay\"}");
            Tiger.MiddleWare.Service.BLL.CCB.Config.PayUrl = address;
            Tiger.MiddleWare.Service.BLL.CCB.Config.MchKey = "0123456789abcdef0123456789abcdef";

            W82OrderResult result = Tiger.MiddleWare.Service.BLL.CCB.SubmitOrderAndPayHelper.Pay("S0004", "goods", 12.50m, "6212345678901234", "1001", "01", "T1", "");

            Assert.True(served.Wait(10000));
            string url = served.Result.Split('\n')[0];
            System.Collections.Specialized.NameValueCollection query = HttpUtility.ParseQueryString(url.Substring(url.IndexOf('?') + 1));
            Assert.Equal("S0004", query["orderid"]);
            Assert.Equal("6212345678901234", query["QRCODE"]);
            Assert.Equal("12.50", query["payment"]);
            Assert.True(1 == result.State, result.Desc);
            Assert.Equal("P9001", result.TradeNO);
        }

        [Fact]
        public void BestPaySplitsTheChargeIntoWholeCentShares()
        {
            UseGlobalWithoutDatabase();
            string address;
            Task<string> served = ServeOnce(out address, (request, body) => "{\"success\":false,\"errorCode\":\"E1\",\"errorMsg\":\"refused\"}");
            typeof(Tiger.MiddleWare.Service.BLL.BastPay.Bast1PayHelper).GetField("_BastPaySettingInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null,
                new Tiger.MiddleWare.Models.OpenToolInfo.BestPaySettingInfo { MerchantId = "M1", DataKey = "K1", SubmitOrderPayUrl = address, Encoding = Encoding.UTF8, LedgerDetail = "A:30|B:70" });

            W82OrderResult result = Tiger.MiddleWare.Service.BLL.BastPay.Bast1PayHelper.SubmitOrderAndPay("S0005", "goods", 10.01m, 0m, "2812345678", "1001", "01", "T1", "蛋糕 1+1&奶茶=2");

            Assert.True(served.Wait(10000));
            System.Collections.Specialized.NameValueCollection form = HttpUtility.ParseQueryString(served.Result.Split('\n')[1]);
            // 30% and 70% of 1001 cents, each in whole cents, adding up to the charge.
            Assert.Equal("A:300|B:701", form["ledgerDetail"]);
            Assert.Equal("蛋糕 1+1&奶茶=2", form["goodsInfo"]);
            Assert.Equal(0, result.State);
        }

        [Fact]
        public void KltSmsSenderPostsToItsGatewayAddress()
        {
            UseGlobalWithoutDatabase();
            string address;
            Task<string> served = ServeOnce(out address, (request, body) => "1");
            SendSmsHelper.smsSender = new SmsSender { SmsTerrace = SmsTerrace.短信通联, SenderAccount = "acct", SenderPassWord = "secret", ServiceUrl = address };

            string msg;
            Assert.True(new KLTShortMessageHelper().SendMessage("13800000000", "验证码1234", out msg));

            Assert.Equal("发送成功！", msg);
            Assert.True(served.Wait(10000));
            string query = served.Result.Split('\n')[0];
            Assert.StartsWith("/SendSmsInterface.do?username=acct&passwd=" + KLTShortMessageHelper.MD5_Encrypt("secret", 32) + "&mobile=13800000000", query);
            // The text goes out URL-encoded as GB2312.
            Assert.Equal("验证码1234", HttpUtility.ParseQueryString(query.Substring(query.IndexOf('?') + 1), Encoding.GetEncoding("gb2312"))["msg"]);
        }

        [Fact]
        public void AsyncHttpRequestsSendChineseTextIntact()
        {
            UseGlobalWithoutDatabase();
            string address;
            Task<string> served = ServeOnce(out address, (request, body) => "ok");
            Tiger.MiddleWare.Service.BLL.Communication.HttpWebRequestHelper.SendHttpRequestAsync(address, "会员=张三", (input, reply, error, state) => { }, null);
            Assert.True(served.Wait(10000));
            Assert.Equal("会员=张三", served.Result.Split('\n')[1]);

            served = ServeOnce(out address, (request, body) => "ok");
            Globals.HttpWebRequestHelper.SendHttpRequestAsync(address, "会员=张三", (input, reply, error, state) => { }, null);
            Assert.True(served.Wait(10000));
            Assert.Equal("会员=张三", served.Result.Split('\n')[1]);
        }

        [Fact]
        public void SmsSettingsAreReadFromTheSenderTableColumns()
        {
            UseGlobalWithoutDatabase();
            string path = Path.Combine(Path.GetTempPath(), "sms_" + Guid.NewGuid().ToString("N") + ".sqlite");
            System.Reflection.FieldInfo handler = typeof(Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler).GetField("_SqlHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object before = handler.GetValue(null);
            try
            {
                DataAccessTests.SQLiteExecutor db = new DataAccessTests.SQLiteExecutor(path);
                handler.SetValue(null, db);
                bool loaded = false;
                DataAccessTests.OnOwnThread(() =>
                {
                    db.ExecuteNonQuery("create table t_sms_sender(sms_terrace text, sender_account text, sender_password text, extend_code text)");
                    db.ExecuteNonQuery("insert into t_sms_sender values('短信通联', 'acct', 'secret', '')");
                    loaded = SendSmsHelper.GetSendSmsTerrace();
                });

                Assert.True(loaded);
                Assert.Equal(SmsTerrace.短信通联, SendSmsHelper.smsSender.SmsTerrace);
                Assert.Equal("acct", SendSmsHelper.smsSender.SenderAccount);
                Assert.Equal("secret", SendSmsHelper.smsSender.SenderPassWord);
            }
            finally
            {
                handler.SetValue(null, before);
                File.Delete(path);
            }
        }

        [Fact]
        public void QfMessagesTakeNewMessageIdsAndTheVoiceMessageCarriesIts()
        {
            UseGlobalWithoutDatabase();
            SendSmsHelper.smsSender = new SmsSender { SmsTerrace = SmsTerrace.QF2, SenderAccount = "acct", SenderPassWord = "secret" };
            string idFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmsMsgID.txt");
            File.WriteAllText(idFile, "id=41");
            // The gateway address is fixed in the code: a loopback proxy takes the requests and
            // answers each a second after it comes.
            int port = UiTest.FreePort();
            HttpListener proxy = new HttpListener();
            proxy.Prefixes.Add("http://*:" + port + "/");
            proxy.Start();
            IWebProxy before = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            try
            {
                Task<List<string>> served = Task.Run(() =>
                {
                    List<string> bodies = new List<string>();
                    for (int i = 0; i < 3; i++)
                    {
                        HttpListenerContext context = proxy.GetContext();
                        bodies.Add(new StreamReader(context.Request.InputStream, Encoding.GetEncoding("GBK")).ReadToEnd());
                        System.Threading.Thread.Sleep(i < 2 ? 1000 : 0);
                        byte[] answer = Encoding.UTF8.GetBytes("OK");
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                    return bodies;
                });
                Type qf = typeof(SendSmsHelper).Assembly.GetType("Tiger.MiddleWare.Service.Sms.QF.QFSms2Service");
                // Two messages sent together take an id each.
                Task[] sends = Enumerable.Range(0, 2).Select(i => Task.Run(() =>
                {
                    object[] sendArgs = { "13800000000", "hello", "", null };
                    Assert.True((bool)qf.GetMethod("SendMessage").Invoke(Activator.CreateInstance(qf, true), sendArgs), (string)sendArgs[3]);
                })).ToArray();
                Assert.True(Task.WaitAll(sends, 20000));
                object[] args = { "13800000000", "验证码1234", null };

                Assert.True((bool)qf.GetMethod("SendVoiceMessage").Invoke(Activator.CreateInstance(qf, true), args), (string)args[2]);
                Assert.True(served.Wait(10000));
                Assert.Equal(new[] { "42", "43" }, served.Result.Take(2).Select(body => System.Text.RegularExpressions.Regex.Match(body, "<msg_id>(\\d+)</msg_id>").Groups[1].Value).OrderBy(id => id));
                Assert.Contains("<msg_id>44</msg_id>", served.Result[2]);
                Assert.DoesNotContain("<send_type>", served.Result[2]);
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
                proxy.Close();
                File.Delete(idFile);
            }
        }

        [Fact]
        public void SdybSignOutAndOtherFeeUploadPostTheirOwnRequests()
        {
            UseGlobalWithoutDatabase();
            string address;
            Task<string> served = ServeOnce(out address, (request, body) => "{\"output\":{\"sign_return_code\":\"1\"}}");
            Tiger.MiddleWare.Service.GlobalHelper._Global._MiddleWareArgs.UrlPath = address + "/";

            Assert.Equal("1", SDYBHelper.SignOut("C1", "S1"));
            Assert.True(served.Wait(10000));
            string[] parts = served.Result.Split(new[] { '\n' }, 2);
            Assert.Equal("/signOut", parts[0]);
            Assert.Equal("MSG_CUST_ID_SIGN_OUT", (string)JObject.Parse(parts[1])["msgCustId"]);
            string signOutMsgId = (string)JObject.Parse(parts[1])["msgId"];

            served = ServeOnce(out address, (request, body) => "{\"output\":{\"flow_no\":\"F1\",\"rep_code\":\"3004\"}}");
            Tiger.MiddleWare.Service.GlobalHelper._Global._MiddleWareArgs.UrlPath = address + "/";

            JObject summary = JObject.Parse(SDYBHelper.Remind3161("F1", "01", "370101", "1", "11", "P1", "name", "1", "19800101", "310", "", ""));
            Assert.True(served.Wait(10000));
            Assert.Equal("/remind3161", served.Result.Split('\n')[0]);
            // Each request carries a message id of its own.
            Assert.NotEqual(signOutMsgId, (string)JObject.Parse(served.Result.Split(new[] { '\n' }, 2)[1])["msgId"]);
            Assert.Equal("F1", (string)summary["baseinfo"]["flow_no"]);
            Assert.Equal("未匹配到当前登录用户信息", (string)summary["baseinfo"]["rep_code_des"]);
        }

        [Fact]
        public void WithoutARegistrationTheServiceRefusesTerminalsAndSendsNoSms()
        {
            UseGlobalWithoutDatabase();
            SendSmsHelper.smsSender = new SmsSender { SmsTerrace = SmsTerrace.短信通联, SenderAccount = "acct", SenderPassWord = "secret", ServiceUrl = "http://127.0.0.1:1" };

            string msg = null;
            Assert.False(CheckRegister.ApplyUsersMiddleWare("01", "T1", ref msg));
            Assert.Equal("授权关闭,无法登陆!", msg);

            W82RetMsg sent = SendSmsHelper.SendSms("01", "T1", "13800000000", "hello");
            Assert.False(sent.State);
            Assert.Equal("授权关闭,无法登陆!", sent.Msg);
        }

        [Fact]
        public void TigerActionBindsHandlerParametersFromTheRequestDataAndGivesBackRefValues()
        {
            UseGlobalWithoutDatabase();
            // DZQGetdzqCalc(branchNo, vipNo, itemStr, ref message, ref retValue): no voucher server
            // is set, so it fails with a message and leaves retValue as the request data gave it.
            JObject back = JObject.Parse(TigerActionHandler.TigerActionBackJson("T1", "", "", "DZQHandler", "DZQGetdzqCalc", "B1", "P1", "U1", Encoding.UTF8.GetBytes("{\"retValue\":\"R0\"}"), null));

            Assert.False((bool)back["result"]);
            Assert.Equal("未配置服务地址:dzq_url", (string)back["message"]);
            Assert.Equal("R0", (string)back["retValue"]);
        }
    }

    /// <summary>
    /// ServiceHelpersTests set the service's static GlobalHelper._Global, so they run after the
    /// parallel test classes, one at a time.
    /// </summary>
    [CollectionDefinition("ServiceHelpers", DisableParallelization = true)]
    public class ServiceHelpersCollection
    {
    }
}
