/*
 * Builds the helper's startup state. The constructor gathers the supported products and loads the
 * settings through ReLoadServiceArgs. It then opens the SQL connection from those settings,
 * applies two address options read through GetSysOptionValue, and starts three worker threads. If
 * loading the settings or opening the connection fails, it stops early and leaves state false.
 * ReLoadServiceArgs fills a new MiddleWareArgs from ReadRegisterValue lookups, each with its own
 * default, and stores it only after the product code matches and validation passes.
 * WriterErrorLogToDataBase writes to a daily text file when there is no database connection and
 * calls a stored procedure otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using Tiger.Utility.Product;
using Tiger.Utility;
using System.Net.Sockets;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Business
{
    [Serializable]
    public partial class GlobalHelper
    {
        public static object locker = new object();
        public static string _Guid;

        public Message _Message;
        /// <summary>
        /// Both lists are static, so every instance shares them, and they start as null. The two
        /// log writers add to them directly, so the lists must be assigned before either writer
        /// runs.
        /// </summary>
        private static List<LogEntry> pay_logs = null;
        private static List<LogEntry> meituan_logs = null;

        public MiddleWareArgs _MiddleWareArgs = null;

        Tiger.Utility.Product.ProductInfo[] _supportSystems;

        private TigerDataHelper _TigerDataHelper = null;

        private TigerYunDogHelper _TigerYunDogHelper = null;


        /// <summary>
        /// Maps one service name to another name. The constructor fills it with a single pair.
        /// </summary>
        private Dictionary<string, string> _serviceDepends;

        //串行服务
        public System.Collections.Generic.Dictionary<string, long> PackageConnection = new System.Collections.Generic.Dictionary<string, long>();

        public object Pakeagelocker = new object();

        public string lastTime;

        /// <summary>
        /// state and message carry the outcome back to the caller. state becomes true when the try
        /// starts and is set false by any failed step or caught exception. isLockDatabase is passed
        /// through unchanged to SetSqlConnection.
        /// </summary>
        public GlobalHelper(string regeditName, ref bool state, ref Message message, bool isLockDatabase = false)
        {
            _Message = new Message();

            // Products with a blank ProductCode are dropped, so the product lookup in
            // ReLoadServiceArgs can match only products that have a real code.
            _supportSystems = GetAllProducts().Where(q => !string.IsNullOrWhiteSpace(q.ProductCode)).ToArray();

            _serviceDepends = new Dictionary<string, string>()
            {
               {"HA.KeyService","SlkServer"}
            };

            // A 17-digit local timestamp that runs from the year down to the millisecond.
            lastTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");

            //驱动中间件扩展模块
            DriveAllExtend();

            // DriveAllExtend runs before this try, so an exception it throws leaves the
            // constructor instead of being logged here.
            try
            {
                state = true;

                DisposeLogUtility();
                SetAppName(regeditName);
                SetErrorLogPath(AppDomain.CurrentDomain.BaseDirectory + GetStringById(56));

                // The settings must load first, because SetSqlConnection takes its server,
                // database name, user and password from _MiddleWareArgs. On failure, message
                // already holds the reason.
                state = ReLoadServiceArgs(ref message);
                if (!state)
                {
                    //中间件参数设置有错误
                    //调用者自行处理
                    return;
                }

                state = SetSqlConnection(
                    GetDatabaseServer(_MiddleWareArgs),
                    GetProductDatabaseName(GetProduct(_MiddleWareArgs)),
                    GetDatabaseUID(_MiddleWareArgs),
                    GetDatabasePwd(_MiddleWareArgs),
                    40
                    , ref message
                    , isLockDatabase
                );
                // Any later failure also returns early, so the data helpers and the worker threads
                // are never created.
                if (!state)
                {
                    return;
                }

                _TigerDataHelper = new TigerDataHelper();
                _TigerYunDogHelper = new TigerYunDogHelper();

                // These option values can be read only after the connection is open. An empty
                // value keeps whatever address the settings already hold.
                string localAddress = GetSysOptionValue(GetStringById(74), "");
                string internetAddress = GetSysOptionValue(GetStringById(112), "");

                if (!IsNullOrEmptyString(localAddress))
                {
                    SetLocalAddress(_MiddleWareArgs, localAddress);
                }
                if (!IsNullOrEmptyString(internetAddress))
                {
                    SetInternetAddress(_MiddleWareArgs, internetAddress);
                }

                // The three threads are started and never joined, so the constructor returns while
                // they run. Threads made with new Thread are foreground threads by default, so
                // they keep the process alive until they end.
                ThreadStart ts = CleanOldFiles;
                new Thread(ts).Start();

                new Thread(new ThreadStart(ExportPayLogs)).Start();
                new Thread(new ThreadStart(ExportMeituanLogs)).Start();
            }
            catch (Exception exp)
            {
                // The exception text is logged, and the text returned by the logger is appended to
                // the caller's message.
                AppendMessage(message, WriterErrorLogToDataBase("加载启动信息出错", "启动主程序" + exp.ToString()));
                state = false;
            }
        }

        /// <summary>
        /// Picks a file or the database depending on whether GetDBHelper yields a helper with a
        /// connection. Every path returns msgTitle + msg, including the catch, so a failure to log
        /// is swallowed and the caller still gets the text.
        /// </summary>
        public string WriterErrorLogToDataBase(string msgTitle, string msg)
        {
            try
            {
                if (GetDBHelper() == null || GetDBHelper().DBConnection == null)
                {
                    // Builds the log folder from the entry assembly's CodeBase directory plus a
                    // suffix, then removes another looked-up string from the result.
                    string logPath = (Path.GetDirectoryName(Assembly.GetEntryAssembly().GetName().CodeBase) + GetStringById(224)).Replace(GetStringById(244), "");
                    if (!Directory.Exists(logPath))

                        Directory.CreateDirectory(logPath);
                    // One file per day: the name comes from today's date in a looked-up format
                    // plus a looked-up ending, and entries are appended.
                    using (StreamWriter sw = File.AppendText(logPath + DateTime.Today.ToString(GetStringById(260)) + GetStringById(284)))
                    {
                        // Title and message are joined with no separator. For example, title "A"
                        // and message "B" produce "yyyy-MM-dd HH:mm:_AB".
                        sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm") + ":" + "_" + msgTitle + msg);

                        sw.Close();
                    }
                }
                else
                {
                    // Only the combined text goes to the procedure, as the single @msg parameter.
                    GetDBHelper().ExcuteAdaptiveAction("HA.PR_LogError_Insert", new IDbDataParameter[]{
                       new SqlParameter("@msg", msgTitle+msg)
                   });
                }
                return msgTitle + msg;
            }
            catch (Exception)
            {
                return msgTitle + msg;
            }
        }
        /// <summary>
        /// Adds an entry only when the write-pay-log setting is on, so _MiddleWareArgs must already
        /// be loaded. Each entry gets a new GUID in a looked-up format as its lsh.
        /// </summary>
        public void WriterPayLogToDataBase(string title, string msg)
        {
            if (GetWritePayLog(_MiddleWareArgs))
            {
                pay_logs.Add(new LogEntry
                {
                    trantime = DateTime.Now,
                    title = title,
                    msg = msg,
                    lsh = Guid.NewGuid().ToString(GetStringById(480))
                });
            }
        }

        /// <summary>
        /// Unlike the pay log, this writer checks no setting and always adds an entry.
        /// </summary>
        public void WriterMietuanLog(string title, string msg)
        {
            meituan_logs.Add(new LogEntry
            {
                trantime = DateTime.Now,
                title = title,
                msg = msg,
                lsh = Guid.NewGuid().ToString(GetStringById(480))
            });
        }

        /// <summary>
        /// 命令行重新加载程序参数
        /// </summary>
        public bool ReLoadServiceArgs(ref Message msg)
        {
            bool state = false;

            try
            {
                var prodCode = "";

                // The settings are built in a local object. An invalid product returns false and
                // leaves _MiddleWareArgs untouched, while a failed validation sets it to null.
                MiddleWareArgs args = new MiddleWareArgs();
                string tempOptValue;

                SetDatabaseServer(args, ReadRegisterValue(GetStringById(486)));
                tempOptValue = ReadRegisterValue(GetStringById(486));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetDatabaseServer(args, tempOptValue);
                }
                else
                {
                    // An empty database server value is stored as null, not as an empty string.
                    SetDatabaseServer(args, null);
                }

                // Each following setting uses the same pattern, where an empty value takes a
                // default. The defaults are: check service state true, check number 3, run state
                // false, run time 3, sync time true, domain sync false, lock code empty, minimized
                // false, auto restart false, restart time 30, user and password empty, TLS false
                // and network speed 3.
                tempOptValue = ReadRegisterValue(GetStringById(518));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetCheckServiceState(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetCheckServiceState(args, true);
                }

                tempOptValue = ReadRegisterValue(GetStringById(556));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetCheckServiceTime(args, ParseInt(tempOptValue));
                }
                else
                {
                    SetCheckServiceTime(args, 180);
                }
                // A check time of 3 is replaced by 180 and any other value is kept. For example, 3
                // becomes 180 and 60 stays 60.
                SetCheckServiceTime(args, GetCheckServiceTime(args) == 3 ? 180 : GetCheckServiceTime(args));

                tempOptValue = ReadRegisterValue(GetStringById(592));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetCheckServiceNumber(args, ParseInt(tempOptValue));
                }
                else
                {
                    SetCheckServiceNumber(args, 3);
                }

                tempOptValue = ReadRegisterValue(GetStringById(632));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetCheckServiceRunState(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetCheckServiceRunState(args, false);
                }

                tempOptValue = ReadRegisterValue(GetStringById(676));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetCheckServiceRunTime(args, ParseInt(tempOptValue));
                }
                else
                {
                    SetCheckServiceRunTime(args, 3);
                }

                tempOptValue = ReadRegisterValue(GetStringById(718));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetSyncDateTime(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetSyncDateTime(args, true);
                }

                tempOptValue = ReadRegisterValue(GetStringById(746));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetSyncTigerDomain(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetSyncTigerDomain(args, false);
                }

                tempOptValue = ReadRegisterValue(GetStringById(780));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetLockCode(args, tempOptValue);
                }
                else
                {
                    SetLockCode(args, "");
                }

                tempOptValue = ReadRegisterValue(GetStringById(800));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetMinRun(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetMinRun(args, false);
                }

                tempOptValue = ReadRegisterValue(GetStringById(816));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetAutoReStartSystem(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetAutoReStartSystem(args, false);
                }

                // Defaults to true, which lets WriterPayLogToDataBase add entries when nothing is
                // stored.
                tempOptValue = ReadRegisterValue(GetStringById(854));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetWritePayLog(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetWritePayLog(args, true);
                }

                tempOptValue = ReadRegisterValue(GetStringById(880));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetAutoReStartSystemTime(args, ParseInt(tempOptValue));
                }
                else
                {
                    SetAutoReStartSystemTime(args, 30);
                }

                tempOptValue = ReadRegisterValue(GetStringById(926));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetDatabaseUID(args, tempOptValue);
                }
                else
                {
                    SetDatabaseUID(args, "");
                }

                tempOptValue = ReadRegisterValue(GetStringById(952));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetDatabasePwd(args, tempOptValue);
                }
                else
                {
                    SetDatabasePwd(args, "");
                }

                tempOptValue = ReadRegisterValue(GetStringById(978));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetHttpsTls(args, ParseBool(tempOptValue));
                }
                else
                {
                    SetHttpsTls(args, false);
                }

                tempOptValue = ReadRegisterValue(GetStringById(998));
                if (!IsNullOrEmptyString(tempOptValue))
                {
                    SetNetworkSpeed(args, ParseInt(tempOptValue));
                }
                else
                {
                    SetNetworkSpeed(args, 3);
                }

                int port = 0;
                // A missing or non-numeric port becomes 0, because TryParse sets its out value to
                // 0 when it fails.
                int.TryParse(ReadRegisterValue(GetStringById(1026)), out port);
                SetPort(args, port);

                prodCode = ReadRegisterValue(GetStringById(1038));

                // The product code must be non-empty and exactly equal, case included, to the code
                // of a supported product. Otherwise loading fails with a message.
                if (IsNullOrEmptyString(prodCode) || SupportSystems.Count(q =>
                {
                    return prodCode == q.ProductCode;
                }) == 0)
                {
                    SetProduct(args, null);
                    AppendMessage(msg, "所指定的服务类型无效");
                    return false;
                }

                // If several products share the code, the first one in SupportSystems is used.
                SetProduct(args, SupportSystems.First(q =>
                {
                    return prodCode == q.ProductCode;
                }));

                // ValidateMiddleWareArgs may add its own reasons to msg before this returns false.
                if (!ValidateMiddleWareArgs(args, ref msg))
                {
                    _MiddleWareArgs = null;
                    return false;
                }

                _MiddleWareArgs = args;
                state = true;

                return state;
            }
            catch (Exception exp)
            {
                // An exception while reading or parsing is logged and appended to msg, and the
                // method falls through to return false.
                AppendMessage(msg, WriterErrorLogToDataBase("加载启动信息出错", "启动主程序" + exp.ToString()));
                state = false;
            }

            return state;
        }

        /// <summary>
        /// Loads the settings only when none are held yet. Once _MiddleWareArgs is set, it returns
        /// true without reading again, while ReLoadServiceArgs always reads again.
        /// </summary>
        private bool LoadServiceArgs(ref Message msg)
        {
            if (_MiddleWareArgs == null)
            {
                return ReLoadServiceArgs(ref msg);
            }
            else
            {
                return true;
            }
        }
    }
}
