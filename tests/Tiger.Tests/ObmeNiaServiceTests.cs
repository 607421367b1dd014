using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObmeNia.Service;
using ObmeNia.Service.Models;
using ObmeNia.Service.Request;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// ObmeNia.Service, the mobile-app data service: ClientService's dispatch by request name, the refusals of
    /// SetDbHelper, the printing jobs that need no database, the base-data zip, and the OCSHost start.
    /// </summary>
    public class ObmeNiaServiceTests
    {
        [Fact]
        public void GrossWeightAddsEveryWeightRowOfTheItem()
        {
            // On a thread of its own, as DataAccessTests' SQLite tests run (Mono.Data.Sqlite and an ambient TransactionScope).
            string path = Path.Combine(Path.GetTempPath(), "obmenia_" + Guid.NewGuid().ToString("N") + ".sqlite");
            string reply = null;
            Thread thread = new Thread(() =>
            {
                using (Tiger.DataAccessEx.DbHelper helper = Tiger.DataAccessEx.DbHelper.GetSqliteHelper(path))
                {
                    helper.ExecuteNonQuery("create table t_Item (ItemNo TEXT, BranchNo TEXT, Weight REAL)");
                    helper.ExecuteNonQuery("insert into t_Item values ('I1','B1',1.5); insert into t_Item values ('I1','B1',2.5)");
                    gross_weight_request request = new gross_weight_request { item_no = "I1", branch_no = "B1" };
                    typeof(base_request).GetField("_helper", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(request, helper);
                    reply = request.Execute();
                }
            });
            try
            {
                thread.Start();
                thread.Join();
                Assert.Equal(4.0, (double)JObject.Parse(reply)["Data"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Runs the request on an agent helper whose loopback agent refuses it, and gives back what it sent.
        /// </summary>
        private static Tiger.MobileReport.ClientModels.ActionRequestBase SentThroughAgent(base_request request)
        {
            string prefix;
            using (HttpListener listener = DataAccessTests.Listen(out prefix))
            {
                var served = DataAccessTests.ServeOnce(listener, new Tiger.MobileReport.ClientModels.ActionBase { Response = new Tiger.MobileReport.ClientModels.ActionResultBase { ResultState = false, Message = "refused" } });
                typeof(base_request).GetField("_helper", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(request, Tiger.DataAccessEx.DbHelper.GetAgentHelper(prefix, "user1", "SN-1"));
                ((ObmeNia.Service.InterFace.IRequest)request).Execute();

                Assert.True(served.Wait(10000));
                return DataAccessTests.SentAction(served.Result.Item3).Request;
            }
        }

        [Fact]
        public void CheckupSendsTheReviewFlagAsAParameter()
        {
            var sent = SentThroughAgent(new wh_inout_checkup_request { checkup = "1'", flow_ids = "F1", approve_id = "F1" });
            Assert.Contains("a.approve_flag = @checkup", sent.Command);
            Assert.Equal("1'", sent.SqlParameters.Single(p => p.ParameterName == "@checkup").Value);
        }

        [Fact]
        public void RealtimeStockBatchFiltersByTheItemList()
        {
            string sent = SentThroughAgent(new q_item_realtime_stock_request { branch_no = "B1", query_type = "BATCH", search = "I1,I2" }).Command;
            Assert.Contains("and i.item_no in ('I1','I2')", sent);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sent, "'I1'"));
        }

        [Fact]
        public void MenuCheckDeletesTheIdsTheGeneratedMenuLacks()
        {
            string prefix;
            using (HttpListener listener = DataAccessTests.Listen(out prefix))
            {
                var served = DataAccessTests.ServeOnce(listener, new Tiger.MobileReport.ClientModels.ActionBase { Response = new Tiger.MobileReport.ClientModels.ActionResultBase { ResultState = false, Message = "refused" } });
                var check = System.Threading.Tasks.Task.Run(() => CheckAndUpdateDB.CheckAndUpdateMenu(new DBChannelContainer(Tiger.DataAccessEx.DbHelper.GetAgentHelper(prefix, "user1", "SN-1"), "SN-1", "agent")));

                Assert.True(served.Wait(10000));
                var sent = DataAccessTests.SentAction(served.Result.Item3).Request;
                Assert.Contains("delete dbo.app_func where func_id not in (@func0,", sent.Command);
                Assert.Equal("main", sent.SqlParameters.Single(p => p.ParameterName == "@func0").Value);
                listener.Close();
                Assert.True(check.Wait(60000));
            }
        }

        [Fact]
        public void Md5RequestGivesTwoHexDigitsPerByte()
        {
            validate_request request = new validate_request { uid = "u1", serial_no = "S1", ctm = "20240101" };
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("*u1S120240101*"));

            Assert.Contains(hash, b => b < 16);
            Assert.Equal(BitConverter.ToString(hash).Replace("-", ""), request.Execute());
        }

        [Fact]
        public void UnknownRequestNameGivesTaskNotFound()
        {
            string reply = new ClientService().Get("no_such_request", "{}");

            Assert.Equal("{\"Result\":false,\"ErrKey\":\"R_BaseErr.TaskBeFound\"}", reply);
        }

        [Fact]
        public void MalformedJsonIsNotCaughtByTheDispatch()
        {
            // The request is created and filled before the dispatch's try, so a JSON error leaves Get.
            Assert.ThrowsAny<JsonException>(() => new ClientService().Get("ba_unit_request", "{\"serial_no\":"));
        }

        [Fact]
        public void SetDbHelperRefusesWithoutSessionOrDatabase()
        {
            ConnectionSetting.IsMiddleWare = false;
            ClientService client = new ClientService();

            JObject noSession = JObject.Parse(client.Get("ba_unit_request", "{\"uuid\":\"test-unknown\",\"serial_no\":\"S1\"}"));
            Assert.False((bool)noSession["Result"]);
            Assert.Equal("001", (string)noSession["ErrKey"]);

            // With a session the request goes on to the online database, which is not there. (This
            // serial number is one the OCS refresh skips, so nothing is asked off this machine.)
            SessionManager.Instance.AddOrUpdateSession("test-session", true);
            JObject noDatabase = JObject.Parse(client.Get("ba_unit_request", "{\"uuid\":\"test-session\",\"serial_no\":\"602C010A062767\"}"));
            Assert.False((bool)noDatabase["Result"]);
            Assert.NotEqual("001", (string)noDatabase["ErrKey"]);
        }

        [Fact]
        public void UnknownSessionIsKeptUnconfirmedAndThenRefusedAsOutOfTime()
        {
            ConnectionSetting.IsMiddleWare = false;
            ClientService client = new ClientService();
            string json = "{\"uuid\":\"test-" + Guid.NewGuid().ToString("N") + "\",\"serial_no\":\"S1\"}";

            Assert.Equal("001", (string)JObject.Parse(client.Get("ba_unit_request", json))["ErrKey"]);
            Assert.Equal("002", (string)JObject.Parse(client.Get("ba_unit_request", json))["ErrKey"]);
        }

        [Fact]
        public void ByteRequestWithUnknownNameGivesNull()
        {
            Assert.Null(new ClientService().ExecuteExtend(new Parameter { request = "no_such_request", param = "{}" }));
        }

        [Fact]
        public void CpclPrintOfABitmapGivesItsCgCommand()
        {
            using (Bitmap bitmap = new Bitmap(16, 2))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                }
                bitmap.SetPixel(0, 0, Color.Black);

                print_image_request.image_command command = new print_image_request().CPCLPrintPic(bitmap);

                // Dark dots are 1 bits, left dot first: the dark first dot sets the top bit.
                byte[] expected = Encoding.ASCII.GetBytes("CG 2 2 0 0 ")
                    .Concat(new byte[] { 0x80, 0x00, 0x00, 0x00, 0x0A })
                    .Concat(Encoding.ASCII.GetBytes("FORM\nPRINT\n")).ToArray();
                Assert.Equal(expected, Convert.FromBase64String(command.base64));
            }
        }

        [Fact]
        public void PriceTagDrawsAReadableBarcode()
        {
            PriceTag2Image tag = new PriceTag2Image();
            tag.elss = new List<PriceEle>
            {
                new PriceEle { display = "1", ele_type = 3, position = "x=10,y=10", size = "width=220,height=80", text = "6901234567892", barcode_format = "BARCODE_FORMAT_2" }
            };
            tag.price_tag_size = new Size(240, 100);
            tag.SourceData = new Dictionary<string, DataRow>();

            using (Bitmap image = tag.ToImage())
            {
                ZXing.Result decoded = new ZXing.BarcodeReader().Decode(image);
                Assert.NotNull(decoded);
                Assert.Equal("6901234567892", decoded.Text);
            }
        }

        /// <summary>
        /// A download request that writes one page of base data and packs it, as the down_* requests do.
        /// </summary>
        private class BaseDataDownload : down_request
        {
            public DownFile Pack(string key, string json, ref string fileName)
            {
                writekey = "testdown";
                string written = ObmeNia.Service.Utility.Utility.WriteData(serial_no, writekey, key, json, 1, ref fileName);
                return zipjson(written.Substring(0, written.LastIndexOf("\\")), fileName, key);
            }
        }

        [Fact]
        public void BaseDataDownloadZipsTheWrittenJson()
        {
            string fileName = "ba_sup20240101";
            BaseDataDownload download = new BaseDataDownload { serial_no = "TEST" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            string folder = ObmeNia.Service.Utility.Utility.getCurrentPath(download.serial_no, "testdown");
            try
            {
                DownFile file = download.Pack("ba_sup", "[{\"sup_no\":\"01\"}]", ref fileName);

                Assert.True(file.allow_updates);
                Assert.Equal("ba_sup20240101.zip", file.filename);
                using (ZipFile zip = new ZipFile(folder + "\\" + file.filename))
                {
                    ZipEntry entry = zip.Cast<ZipEntry>().Single(e => e.IsFile);
                    Assert.EndsWith("ba_sup20240101-1.txt", entry.Name);
                    using (StreamReader reader = new StreamReader(zip.GetInputStream(entry)))
                    {
                        Assert.Equal("[{\"sup_no\":\"01\"}]", reader.ReadToEnd().Trim());
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void OcsHostOpensTheRestServiceAndAnswers()
        {
            // ServiceController opens its fixed port 9008.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 9008);
            probe.Start();
            probe.Stop();

            string bin = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "OCSHost.exe") + "\"")
            {
                WorkingDirectory = bin,
                UseShellExecute = false
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process host = Process.Start(start))
            {
                try
                {
                    string reply = null;
                    for (int waited = 0; reply == null && waited < 30000 && !host.HasExited; waited += 200)
                    {
                        try
                        {
                            reply = new WebClient().DownloadString("http://127.0.0.1:9008/Test/ping");
                        }
                        catch (WebException)
                        {
                            Thread.Sleep(200);
                        }
                    }
                    Assert.Equal("\"{Test .Server Inner ClientServices:ping}\"", reply);

                    string notFound = new WebClient().DownloadString("http://127.0.0.1:9008/Get?name=no_such_request&json=%7B%7D");
                    Assert.Contains("R_BaseErr.TaskBeFound", notFound);
                }
                finally
                {
                    if (!host.HasExited)
                    {
                        host.Kill();
                    }
                    host.WaitForExit(10000);
                }
            }
        }

        [Fact]
        public void ClearDataRemovesTheWrittenDownloads()
        {
            string serial = "TEST" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string fileName = "";
            string written = ObmeNia.Service.Utility.Utility.WriteData(serial, "testdown", "ba_sup", "[]", 1, ref fileName);
            string folder = ObmeNia.Service.Utility.Utility.getCurrentPath(serial, "testdown");
            try
            {
                Assert.True(File.Exists(written));

                ObmeNia.Service.Utility.Utility.ClearData(serial, "testdown");

                Assert.False(Directory.Exists(folder));
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void TemplateSyncReportsAFailedQueryOrWrite() => DataAccessTests.OnOwnThread(TemplateSyncReportsAFailedQueryOrWriteBody);

        private static void TemplateSyncReportsAFailedQueryOrWriteBody()
        {
            // The file that ConnectionSetting.ReportSqlitebDB opens in the current folder; the server is one Mono refuses at once.
            string file = "TigerDB.sqlite";
            print_asynch_request request = new print_asynch_request { dbServer = "np:none", dbName = "none" };
            try
            {
                Assert.False((bool)JObject.Parse(request.Execute())["Result"]);
                Assert.True(File.Exists(file));
                using (Tiger.DataAccessEx.DbHelper report = ConnectionSetting.ReportSqlitebDB) report.ExecuteNonQuery("create table reporttemplate (RId INTEGER, TemplateName TEXT, DataJson TEXT, SourceXML TEXT, state INTEGER, sync INTEGER, Time TEXT)");
                Assert.True((bool)JObject.Parse(request.Execute())["Result"]);
                using (Tiger.DataAccessEx.DbHelper report = ConnectionSetting.ReportSqlitebDB) report.ExecuteNonQuery("insert into reporttemplate values (1, 't', '', '', 1, 2, '9')");
                Assert.False((bool)JObject.Parse(request.Execute())["Result"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BinarySerializedDataSetHoldsOnlyItsOwnBytes()
        {
            DataSet ds = new DataSet("test");
            ds.Tables.Add("items").Columns.Add("item_no");
            byte[] expected;
            using (MemoryStream stream = new MemoryStream())
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, ds);
                expected = stream.ToArray();
            }

            Assert.Equal(expected, JsonTools.ObjectToByte(ds));
            Assert.Equal(Convert.ToBase64String(expected), JsonTools.DataSetToString(ds));
        }

        [Fact]
        public void PriceTagNumberFormatsGiveTheirText()
        {
            System.Reflection.MethodInfo format = typeof(PriceTag2Image).GetMethod("formatString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            PriceTag2Image tag = new PriceTag2Image();

            // Two backslash-zero digits keep two fraction digits; a "0." format without any cuts the value to a whole number.
            Assert.Equal(".34", format.Invoke(tag, new object[] { 12.34, @"\-\0\0" }));
            Assert.Equal("0.12", format.Invoke(tag, new object[] { 12.34, "0.{0}" }));
        }
    }
}
