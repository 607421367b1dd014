using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Globals;
using Globals.Attributes;
using Globals.Result;
using Microsoft.Win32;
using Newtonsoft.Json;
using Tiger.DataAccessEx;
using Tiger.DataAccessEx.Build;
using Tiger.DataAccessEx.Common;
using Tiger.MiddleWare.Business.DBAccessHelper;
using Tiger.MiddleWare.Service.BLL.Communication;
using Tiger.Utility.DbAccess;
using ActionBase = Tiger.MobileReport.ClientModels.ActionBase;
using ActionRequestBase = Tiger.MobileReport.ClientModels.ActionRequestBase;
using ActionResultBase = Tiger.MobileReport.ClientModels.ActionResultBase;
using ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType;
using ServiceGlobal = Tiger.MiddleWare.Service.GlobalHelper;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.DataAccessEx: SQLite database and DataAccess (through the System.Data.SQLite facade on
    /// Mono.Data.Sqlite), the SQL built by the condition and ordering classes, and the agent helper.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// The SQLite files a test made, removed when it ends.
        /// </summary>
        private static readonly List<string> databases = new List<string>();

        public void Dispose()
        {
            databases.ForEach(File.Delete);
            databases.Clear();
        }

        [Table("Items", "Items")]
        public class Item
        {
            [Column("Id", true, false, false, "Int32", true, null, false)]
            public int Id { get; set; }

            [Column("Name", false, true, true)]
            public string Name { get; set; }

            [Column("Qty", false, true, true)]
            public int Qty { get; set; }
        }

        /// <summary>
        /// Runs a SQLite test on a thread of its own: under Mono a thread-pool thread can keep a completed
        /// ambient TransactionScope from an earlier WCF test, which Mono.Data.Sqlite's Open then trips on.
        /// </summary>
        internal static void OnOwnThread(Action body)
        {
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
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
            thread.Start();
            thread.Join();
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static string NewDatabase()
        {
            string path = Path.Combine(Path.GetTempPath(), "dataaccess_" + Guid.NewGuid().ToString("N") + ".sqlite");
            using (var build = new SQLiteBuildAccess(new SQLiteConnection(SQLiteBuildAccess.GetConnectionString(path))))
            {
                var schema = new TableSchema("Items");
                schema.FieldInfos.Add(new UFieldInfo("Id", "INTEGER", false, null, true, true));
                schema.FieldInfos.Add(new UFieldInfo("Name", "TEXT", false));
                schema.FieldInfos.Add(new UFieldInfo("Qty", "INTEGER", false, "0"));
                build.CreateTable(schema);
            }
            databases.Add(path);
            return path;
        }

        [Fact]
        public void SQLiteBuildAccessCreatesDatabaseAndTable() => OnOwnThread(SQLiteBuildAccessCreatesDatabaseAndTableBody);

        private static void SQLiteBuildAccessCreatesDatabaseAndTableBody()
        {
            string path = NewDatabase();
            Assert.True(File.Exists(path));
            using (var build = new SQLiteBuildAccess(new SQLiteConnection(SQLiteBuildAccess.GetConnectionString(path))))
            {
                Assert.True(build.ExistsTable("Items"));
                Assert.False(build.ExistsTable("Other"));
                Assert.True(build.ExistsField("Items", "qty"));
                build.AddField("Items", "Memo", "TEXT");
                Assert.Equal(new[] { "Id", "Name", "Qty", "Memo" }, build.GetFieldNames("Items"));
            }
        }

        [Fact]
        public void SQLiteBuildAccessDeleteFieldKeepsKeyAndDefaults() => OnOwnThread(SQLiteBuildAccessDeleteFieldKeepsKeyAndDefaultsBody);

        private static void SQLiteBuildAccessDeleteFieldKeepsKeyAndDefaultsBody()
        {
            string path = NewDatabase();
            DbHelper helper = DbHelper.GetSqliteHelper(path);
            helper.ExecuteNonQuery("INSERT INTO Items (Name, Qty) VALUES ('apple', 5)");
            using (var build = new SQLiteBuildAccess(new SQLiteConnection(SQLiteBuildAccess.GetConnectionString(path))))
            {
                build.AddField("Items", "Memo", "TEXT");
                build.DeleteField("Items", "Memo");
                Assert.Equal(new[] { "Id", "Name", "Qty" }, build.GetFieldNames("Items"));
            }
            helper.ExecuteNonQuery("INSERT INTO Items (Name) VALUES ('banana')");
            Assert.Equal(2L, helper.ExecuteScalar("SELECT Id FROM Items WHERE Name = 'banana' AND Qty = 0"));
            Assert.Equal(1L, helper.ExecuteScalar("SELECT Id FROM Items WHERE Name = 'apple' AND Qty = 5"));
            helper.Dispose();
        }

        [Fact]
        public void DataAccessInsertsReadsPagesUpdatesAndDeletes() => OnOwnThread(DataAccessInsertsReadsPagesUpdatesAndDeletesBody);

        private static void DataAccessInsertsReadsPagesUpdatesAndDeletesBody()
        {
            string path = NewDatabase();
            DbHelper helper = DbHelper.GetSqliteHelper(path);
            Assert.Equal(DatabaseType.SQLITE, helper.DatabaseType);

            var ids = new List<long>();
            foreach (var name in new[] { "apple", "banana", "cherry" })
            {
                TigerResult<string> inserted = new DataAccess(helper, typeof(Item)).InsertObject(JsonConvert.SerializeObject(new Item { Name = name, Qty = name.Length }));
                Assert.True(inserted.Result, inserted.ErrMessage);
                ids.Add(long.Parse(inserted.Data));
            }
            Assert.Equal(new long[] { 1, 2, 3 }, ids);

            int page = 1, totalPage = 0, totalCount = 0;
            var order = new OrderCollection();
            order.AddOrder("Name", OrderBy.DESC);
            TigerResult<byte[]> list = new DataAccess(helper, typeof(Item)).GetObjectList(null, order, 2, ref page, ref totalPage, ref totalCount);
            Assert.True(list.Result, list.ErrMessage);
            Assert.Equal(3, totalCount);
            Assert.Equal(2, totalPage);
            Assert.Equal(3, list.Total.TotalCount);
            Assert.Equal(new[] { "cherry", "banana", "apple" }, TigerConver.BytesToData<List<Item>>(list.Data).Select(i => i.Name));

            TigerResult<string> updated = new DataAccess(helper, typeof(Item)).UpdateObject(JsonConvert.SerializeObject(new Item { Id = 2, Name = "blueberry", Qty = 9 }));
            Assert.True(updated.Result, updated.ErrMessage);
            // Conditions take the database type when they are added.
            var cond = new CondCollection { DatabaseType = DatabaseType.SQLITE };
            cond.AddCond("Qty", CondOpr.Equals, 9, CondRel.AND);
            TigerResult<byte[]> one = new DataAccess(helper, typeof(Item)).GetObject(cond);
            Assert.True(one.Result, one.ErrMessage);
            Item got = TigerConver.BytesToData<Item>(one.Data);
            Assert.Equal(2, got.Id);
            Assert.Equal("blueberry", got.Name);

            Assert.True(new DataAccess(helper, typeof(Item)).DeleteObject(1).Result);
            var gone = new CondCollection { DatabaseType = DatabaseType.SQLITE };
            gone.AddCond("Name", CondOpr.Like, "herr", CondRel.AND);
            Assert.True(new DataAccess(helper, typeof(Item)).DeleteObject(gone).Result);
            Assert.Equal(1L, helper.ExecuteScalar("SELECT COUNT(*) FROM Items"));
            helper.Dispose();
        }

        [Fact]
        public void SQLiteHelperReadsFirstAndRunsOneTransactionAfterAnother() => OnOwnThread(SQLiteHelperReadsFirstAndRunsOneTransactionAfterAnotherBody);

        private static void SQLiteHelperReadsFirstAndRunsOneTransactionAfterAnotherBody()
        {
            DbHelper helper = DbHelper.GetSqliteHelper(NewDatabase());
            Assert.Equal(0, helper.ExecuteDataTable("SELECT Id FROM Items").Rows.Count);
            helper.BeginTransaction();
            helper.ExecuteNonQuery("INSERT INTO Items (Name) VALUES ('apple')");
            helper.CommitTransaction();
            helper.BeginTransaction();
            helper.ExecuteNonQuery("INSERT INTO Items (Name) VALUES ('banana')");
            helper.RollbackTransaction();
            Assert.Equal(1L, helper.ExecuteScalar("SELECT COUNT(*) FROM Items"));
            helper.Dispose();
        }

        [Fact]
        public void ConditionsAndOrderBuildPagedSelect()
        {
            var conds = new CondCollection();
            conds.AddCond("Name", CondOpr.Like, "ab", CondRel.AND, "n");
            conds.AddCond("Qty", CondOpr.GreaterThan, 1, CondRel.OR, "q");
            var order = new OrderCollection();
            order.AddOrder("Id", OrderBy.DESC);
            List<DbParameter> ps;
            string sql = new SqlTextSelect(DatabaseType.MsSqlServer, "Items", "Id", new[] { "Id", "Name" }, 10, 3, conds, order).ToString(out ps);
            Assert.Equal("SELECT TOP 10 [Id],[Name] FROM Items WHERE (Name like @n OR Qty > @q )"
                + " AND Id NOT IN (SELECT TOP 20 Id FROM Items WHERE Name like @n_sub OR Qty > @q_sub  ORDER BY Id DESC)"
                + " ORDER BY Id DESC", sql);
            Assert.Equal(new[] { "@n", "@q", "@n_sub", "@q_sub" }, ps.Select(p => p.ParameterName));
            Assert.Equal("%ab%", ps[0].Value);
            Assert.Equal("1", ps[1].Value);

            // A column condition puts its operator between the two columns.
            var cols = new ColCondCollection();
            cols.AddCond("Name", CondOpr.Like, "Code", CondRel.AND);
            Assert.Contains("Name like ", cols[0].ToString());
        }

        [Fact]
        public void ConditionsOnQualifiedColumnAndInListRunOnSQLite() => OnOwnThread(ConditionsOnQualifiedColumnAndInListRunOnSQLiteBody);

        private static void ConditionsOnQualifiedColumnAndInListRunOnSQLiteBody()
        {
            DbHelper helper = DbHelper.GetSqliteHelper(NewDatabase());
            foreach (var name in new[] { "apple", "banana", "cherry" })
            {
                helper.ExecuteNonQuery("INSERT INTO Items (Name, Qty) VALUES ('" + name + "', 5)");
            }
            var cond = new CondCollection { DatabaseType = DatabaseType.SQLITE };
            cond.AddCond("Items.Qty", CondOpr.Equals, 5, CondRel.AND);
            cond.AddCond("Id", CondOpr.IN, new[] { 1, 3 }, CondRel.AND);
            List<DbParameter> ps;
            string where = cond.ToString(null, out ps);
            Assert.Equal(2L, helper.ExecuteScalar("SELECT COUNT(*) FROM Items WHERE " + where, ps.ToArray()));
            // The listed values go in as parameters, text with a quote too.
            var names = new CondCollection { DatabaseType = DatabaseType.SQLITE };
            names.AddCond("Name", CondOpr.NotIN, new[] { "apple", "it's" }, CondRel.AND);
            Assert.Equal(2L, helper.ExecuteScalar("SELECT COUNT(*) FROM Items WHERE " + names.ToString(null, out ps), ps.ToArray()));
            helper.Dispose();
        }

        /// <summary>
        /// Starts a listener on a free 127.0.0.1 port that answers one request with the given reply;
        /// the task gives the method, path and body it received.
        /// </summary>
        internal static Task<Tuple<string, string, string>> ServeOnce(HttpListener listener, ActionBase reply)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string body = new StreamReader(ctx.Request.InputStream, Encoding.ASCII).ReadToEnd();
                byte[] bytes = Serialize(reply);
                // GetResponseAsByte takes a reply as binary only when its content type names an image.
                ctx.Response.ContentType = "image/octet-stream";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                return Tuple.Create(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, body);
            });
        }

        /// <summary>
        /// The action an agent helper posted, from the body the listener received.
        /// </summary>
        internal static ActionBase SentAction(string body)
        {
            string field = body.Split('&')[0];
            string data = field.Substring(field.IndexOf('=') + 1).Replace("-", "+");
            return new JavaScriptSerializer().Deserialize<ActionBase>(Encoding.Default.GetString(Convert.FromBase64String(data)));
        }

        internal static HttpListener Listen(out string prefix)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            prefix = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            return listener;
        }

        [Fact]
        public async Task AgentHelperPostsCommandToConfiguredAddress()
        {
            string prefix;
            using (HttpListener listener = Listen(out prefix))
            {
                var served = ServeOnce(listener, new ActionBase { Response = new ActionResultBase { ResultState = true, Result = Serialize(5).ToList() } });

                DbHelper agent = DbHelper.GetAgentHelper(prefix, "user1", "SN-1");
                Assert.Equal(5, agent.ExecuteNonQuery("UPDATE Items SET Qty = 0"));

                Assert.Same(served, await Task.WhenAny(served, Task.Delay(10000)));
                Tuple<string, string, string> got = await served;
                Assert.Equal("POST", got.Item1);
                Assert.Equal("/" + TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action(), got.Item2);
                ActionBase action = SentAction(got.Item3);
                Assert.Equal("UPDATE Items SET Qty = 0", action.Request.Command);
                Assert.Equal(ExecutionType.OperationalNoQuery, action.Request.ExecutionType);
                Assert.Equal("SN-1", action.SerialNo);
                Assert.Contains("user1", got.Item3);
            }
        }

        [Fact]
        public void AgentHelperRaisesTheServersFailureMessage()
        {
            string prefix;
            using (HttpListener listener = Listen(out prefix))
            {
                ServeOnce(listener, new ActionBase { Response = new ActionResultBase { ResultState = false, Message = "no such table" } });
                DbHelper agent = DbHelper.GetAgentHelper(prefix, "user1", "SN-1");
                Assert.Equal("no such table", Assert.Throws<Exception>(() => agent.ExecuteScalar("SELECT 1")).Message);
            }
        }

        [Fact]
        public void AgentHelperProcedureTakesReplyWithoutResultParameters()
        {
            string prefix;
            using (HttpListener listener = Listen(out prefix))
            {
                ServeOnce(listener, new ActionBase { Response = new ActionResultBase { ResultState = true, Result = Serialize(1).ToList() } });
                DbHelper agent = DbHelper.GetAgentHelper(prefix, "user1", "SN-1");
                Assert.Equal(1, agent.ExecuteProcedureNonQuery("SaveItem", new System.Data.SqlClient.SqlParameter("@Qty", 5)));
            }
        }

        [Fact]
        public void PagingOnSqlServerNeedsUniqueKey()
        {
            Assert.Throws<NullReferenceException>(() => new SqlTextSelect(DatabaseType.MsSqlServer, "Items", null, null, 10, 2, null, null));
        }

        /// <summary>
        /// The service's shared executor on a SQLite file: its connections come from the facade, not SqlClient.
        /// </summary>
        internal class SQLiteExecutor : MSSqlDbExecutor
        {
            public SQLiteExecutor(string path) : base("Data Source=" + path)
            {
            }

            public override IDbConnection GetConnection()
            {
                return new SQLiteConnection(ConnectionString);
            }
        }

        [Fact]
        public void AgentServerRunsRequestWithoutTransactionOnSharedExecutor() => OnOwnThread(AgentServerRunsRequestWithoutTransactionOnSharedExecutorBody);

        private static void AgentServerRunsRequestWithoutTransactionOnSharedExecutorBody()
        {
            string appName = "TigerTestDataAccess" + Guid.NewGuid().ToString("N");
            bool state = true;
            var msg = new Tiger.MiddleWare.Business.Message();
            Tiger.MiddleWare.Business.GlobalHelper before = ServiceGlobal._Global;
            ServiceGlobal._Global = new Tiger.MiddleWare.Business.GlobalHelper(appName, ref state, ref msg);
            FieldInfo handler = typeof(MSSQLHandler).GetField("_SqlHandler", BindingFlags.NonPublic | BindingFlags.Static);
            handler.SetValue(null, new SQLiteExecutor(NewDatabase()));
            string prefix;
            try
            {
                using (HttpListener listener = Listen(out prefix))
                {
                    // A caller that commits the transaction it began itself, as the Alipay settings do.
                    MSSqlDbExecutor db = ServiceGlobal._Global._MiddleWareDb;
                    IDbTransaction trans = db.BeginTransaction();
                    db.ExecuteNonQuery(trans, "INSERT INTO Items (Name, Qty) VALUES ('apple', 5)", null);
                    trans.Commit();

                    // A request as the Tiger.DataAccessEx client sends it outside a transaction, handed to the agent server.
                    var action = new ActionBase { Guid = "g1", SerialNo = "SN-1", Request = new ActionRequestBase { Command = "UPDATE Items SET Qty = 7", ExecutionType = ExecutionType.OperationalNoQuery, DisableTransaction = true } };
                    var task = new TaskTarget { Info = Convert.ToBase64String(Encoding.Default.GetBytes(new JavaScriptSerializer().Serialize(action))) };
                    Task<byte[]> reply = Task.Run(() =>
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        var body = new MemoryStream();
                        ctx.Request.InputStream.CopyTo(body);
                        ctx.Response.Close();
                        return body.ToArray();
                    });
                    var agent = new AgenHelper();
                    typeof(AgenHelper).GetField("_reply_task_request_url", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(agent, prefix + "TigerQueueGate/PutTaskResult");
                    typeof(AgenHelper).GetMethod("DoTaskHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(agent, new object[] { task });

                    Assert.True(reply.Wait(10000));
                    ActionBase answered = (ActionBase)new BinaryFormatter().Deserialize(new MemoryStream(reply.Result));
                    Assert.True(answered.Response.ResultState, answered.Response.Message);
                    // A call without a transaction after the committed one runs on a connection of its own.
                    Assert.Equal(7L, db.ExecuteScalar("SELECT Qty FROM Items"));
                }
            }
            finally
            {
                handler.SetValue(null, null);
                ServiceGlobal._Global = before;
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + appName, false);
            }
        }

        private static byte[] Serialize(object o)
        {
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, o);
                return ms.ToArray();
            }
        }
    }
}
