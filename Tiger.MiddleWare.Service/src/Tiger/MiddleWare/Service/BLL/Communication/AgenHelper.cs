/*
 * Connects this middleware to a remote agent and runs database work the agent sends, while also
 * keeping licence data that decides which client sessions are let in. Initialize stores the agent
 * and notice addresses, loads any cached licence file, builds the HTTP endpoints and a socket
 * client to the notice host, and starts two watchdog timers; Start and Stop then drive that
 * client. Socket messages either report an identify endpoint to the agent or ask for a task; a
 * task holds a base64 JSON ActionBase whose SQL command runs locally, and the result is posted
 * back on a thread-pool thread. SetVerifysign checks, decrypts and stores licence data, and
 * VerifySession admits client sessions by edition expiry and point count, dropping sessions idle
 * for more than five minutes. Initialize must run before Start, because the client, URLs and
 * timers exist only after it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using Communication.Core.Socket.Client;
using Communication.Core.Socket.HandlerEvent;
using Communication.Core.Socket.Enums;
using Communication.Core.Socket.Message;
using Communication.Core.Compress;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.Utility.DbAccess;
using Tiger.MobileReport.ClientModels;
using System.Threading;
using Tiger.Utility;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using Tiger.MiddleWare.Models;
using System.Data;
using Communication.Core.Socket;


namespace Tiger.MiddleWare.Service.BLL.Communication
{
    /// <summary>
    /// 代理辅助类
    /// </summary>
    public class AgenHelper
    {
        #region static 属性与方法

        /// <summary>
        /// Set by the static constructor, so it is never null, but Initialize must still be called
        /// on it before the URLs, client and timers exist.
        /// </summary>
        public static AgenHelper Instance
        {
            get { return AgenHelper._instance; }
        }

        /// <summary>
        /// Static serial number set by Initialize; serial comparisons drop its first three
        /// characters, so it must be at least three characters long.
        /// </summary>
        private static string _serial_no
        {
            get;
            set;
        }

        private string _user_id
        {
            // Reads the RPATenantID system option on every access; nothing is cached.
            get { return GlobalHelper._Global.GetSysOptionValue("RPATenantID", ""); }
        }

        /// <summary>
        /// Returns true only when a single ping reply has status Success; any exception, such as an
        /// unresolvable host, gives false instead of propagating.
        /// </summary>
        public static bool PingConnectInternet(string hostNameOrAddress)
        {
            bool bResult;
            try
            {
                if (new Ping().Send(hostNameOrAddress).Status == IPStatus.Success)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        #endregion

        #region 私有属性或字段

        private static string _agent_url;
        private static string _notice_url;
        /// <summary>
        /// Host and port data kept from the last Initialize call.
        /// </summary>
        private static app_address _app_address_info;
        private static AgenHelper _instance;
        private int _taskcount;
        private string _connection_request_url;
        /// <summary>
        /// Set true by Client_Connected and false on disconnect or a Fail state change;
        /// DoTaskRequest ignores task requests while it is false, and Client_Reconnected restarts
        /// the client while it is false.
        /// </summary>
        private bool _connection_status;
        private string _task_request_url;
        private string _reply_task_request_url;
        /// <summary>
        /// Timer that calls ProcessTask every _interval milliseconds.
        /// </summary>
        private Timer _task;
        /// <summary>
        /// Time of the last socket message that decoded to a package, or of the last watchdog
        /// restart; ProcessTask measures idle time from it.
        /// </summary>
        private static DateTime _last_refresh_datetime;
        private static CommunicationClient _communication_client;
        /// <summary>
        /// Timestamp of the licence data that may become active; SetVerifysign compares each
        /// incoming timestamp with it.
        /// </summary>
        private DateTime _sync_lastupdate_datetime;
        private string _sync_verify_sign_path;
        /// <summary>
        /// 300000 ms is five minutes, used both as the ProcessTask period and as its idle limit.
        /// </summary>
        private static int _interval = 300000;
        /// <summary>
        /// 60000 ms is one minute, the period of CheckCommunication.
        /// </summary>
        private static int _check_interval = 60000;
        private static Timer _check_timer;
        /// <summary>
        /// Last send state reported by the client's Sended event.
        /// </summary>
        private SendState CurrentSendState;
        /// <summary>
        /// Active licence data read by VerifySession; replaced only when SetVerifysign receives a
        /// timestamp equal to _sync_lastupdate_datetime.
        /// </summary>
        private VerifysignEntity verifysignEntity = new VerifysignEntity();
        /// <summary>
        /// Sessions admitted by VerifySession; entries not refreshed for five minutes are pruned on
        /// each call.
        /// </summary>
        private List<VerifySession> verifySession
        {
            get;
            set;
        }
        /// <summary>
        /// Last endpoint text received in an Identify message.
        /// </summary>
        private string endPoint;
        private string session;
        /// <summary>
        /// Serializes SetVerifysign calls, which rewrite shared licence state and the cache file.
        /// </summary>
        private static object lockSync = new object();
        #endregion

        #region 构造函数

        /// <summary>
        /// Runs once before the first use of the type, so Instance is ready before any caller can
        /// reach it.
        /// </summary>
        static AgenHelper()
        {
            _notice_url = string.Empty;
            _agent_url = string.Empty;
            _last_refresh_datetime = DateTime.Now;
            _check_timer = null;
            _app_address_info = null;
            _instance = new AgenHelper();
        }

        public AgenHelper()
        {
            _reply_task_request_url = string.Empty;
            _task_request_url = string.Empty;
            _connection_request_url = string.Empty;
            // The cache file sits in a TMP folder under the application base directory; Initialize
            // creates only the file, so the folder is expected to exist.
            _sync_verify_sign_path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TMP"), "TigerQueueVerifySign.json");
            // Starts ten years back, so any stored licence timestamp counts as newer until
            // Initialize loads the saved one.
            this._sync_lastupdate_datetime = DateTime.Now.AddYears(-10);
            endPoint = string.Empty;
            verifySession = new List<VerifySession>();
            session = Guid.NewGuid().ToString();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public AgenHelper Initialize(app_address app_address_info, string serial_no)
        {
            // Returns this so calls can be chained. Address and licence loading happen first; the
            // network setup in the try block may fail and only log, which leaves the client and
            // timers unset.
            _app_address_info = app_address_info;
            // LinkAddrss turns a host and port into the URL string used as the base for the
            // request URLs below.
            _agent_url = new LinkAddrss(app_address_info.agent_host, app_address_info.agent_port).ToString();
            _notice_url = new LinkAddrss(app_address_info.notice_host, app_address_info.notice_port).ToString();
            AgenHelper._serial_no = serial_no;

            // Makes sure the cache file exists so ReadAllText below does not throw; an empty file
            // gives empty text and is skipped.
            if (!File.Exists(_sync_verify_sign_path))
            {
                File.Create(_sync_verify_sign_path).Close();
            }
            string result = GlobalHelper._Global.GetSysOptionValue("wLqFmxn5Bcqg", "");
            // TryParse writes straight into _sync_lastupdate_datetime, so on success it equals the
            // timestamp saved with the cached file; a failed parse leaves it at DateTime.MinValue
            // and the file is not read.
            if (!string.IsNullOrEmpty(result) && DateTime.TryParse(result, out _sync_lastupdate_datetime))
            {
                string jsonstr = File.ReadAllText(_sync_verify_sign_path);
                if (!string.IsNullOrEmpty(jsonstr))
                {
                    TempVerifysignEntity entity = ZaldeRix.JsonTools.JavaJsonToObject<TempVerifysignEntity>(jsonstr);
                    if (entity != null)
                    {
                        // Cached data passes through the same checks as live updates; since its
                        // timestamp equals the one just loaded, it becomes the active licence
                        // data.
                        SetVerifysign(entity);
                    }
                }
            }

            try
            {
                LogUtility.WriteErrorLog("wpqbfWn5Qaiv");
                // A GET to the agent base URL runs before anything else is built; if it throws,
                // the catch logs the error and no URLs, client or timers are created.
                HttpHelper.GetHttp(_agent_url, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // Only the first resolved address of the notice host is used for the socket
                // connection.
                IPAddress notice_address = Dns.GetHostEntry(new Uri(_notice_url).Host).AddressList[0];
                _connection_request_url = LinkAddressHelper.CombineUrl(_agent_url, "/CommunicationGate/Connection");
                _task_request_url = LinkAddressHelper.CombineUrl(_agent_url, "/TigerQueueGate/PutTask");
                _reply_task_request_url = LinkAddressHelper.CombineUrl(_agent_url, "/TigerQueueGate/PutTaskResult");

                // The client is created here but not started; Start does that. With
                // AutomaticReconnect on, the handlers below track connection state and react to
                // incoming data.
                _communication_client = new CommunicationClient(notice_address, _app_address_info.notice_port);
                _communication_client.AutomaticReconnect = true;
                _communication_client.Connected += Client_Connected;
                _communication_client.Disconnected += Client_Disconnected;
                _communication_client.Received += Client_ReceiveData;
                _communication_client.Reconnected += Client_Reconnected;
                _communication_client.ConnectionStateChanged += Client_ConnectionStateChanged;
                _communication_client.Sended += Client_SendData;
                // Both timers first fire after one full period, ProcessTask after five minutes and
                // CheckCommunication after one, and are kept in fields so they stay referenced.
                _task = new Timer(ProcessTask, null, _interval, _interval);
                _check_timer = new Timer(CheckCommunication, null, _check_interval, _check_interval);
            }
            catch (Exception ex)
            {
                LogUtility.WriteErrorLog(ex.ToString());
            }


            return this;
        }

        #endregion

        #region 检测方法

        /// <summary>
        /// 检测Agent连接
        /// </summary>
        /// <param name="state"></param>
        private static void CheckCommunication(object state)
        {
            // Requests a status URL built from the agent URL, a fixed segment and the serial
            // number; a trimmed reply equal to a fixed token makes the singleton stop and then
            // start the client. Errors are swallowed, so a failed check means no restart and the
            // timer keeps running.
            try
            {
                if (HttpHelper.GetHttp(Path.Combine(_agent_url, "OGqpGn6Tg4lc" + AgenHelper._serial_no), GlobalHelper._Global._MiddleWareArgs.HttpsTls).Trim() == "Ds8LCHn5NNZI")
                {
                    AgenHelper.Instance.Stop();
                    AgenHelper.Instance.Start();
                    return;
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region 处理任务

        /// <summary>
        /// 任务超时处理
        /// </summary>
        /// <param name="state"></param>
        private static void ProcessTask(object state)
        {
            // Watchdog: if more than _interval ms passed since the last decoded message, the
            // client is restarted. With a message 301 seconds ago, 301000 > 300000 triggers a
            // restart; exactly 300000 does not, so a silent link can wait nearly two periods
            // before it restarts.
            TimeSpan ts = DateTime.Now - _last_refresh_datetime;
            if (ts.TotalMilliseconds > _interval)
            {
                // The timestamp is reset before the restart so the next restart needs another full
                // five minutes of silence. This timer is created only after the client, so the
                // client is not null here.
                _last_refresh_datetime = DateTime.Now;
                _communication_client.ReStart();
            }
        }

        #endregion

        #region 长连接通讯

        private void Client_SendData(object sender, SendDatadEventArgs e)
        {
            LogUtility.WriteErrorLog(string.Format("uAzCCIn5gQvR", e.State.ToString()));
            // Keeps the last send state reported by the client.
            CurrentSendState = e.State;
        }

        private void Client_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            // Only a Fail state clears the flag; other states leave it alone and Client_Connected
            // sets it back to true.
            if (e.State == SocketState.Fail)
            {
                _connection_status = false;
            }
        }

        private void Client_Reconnected(object sender, ReConnectedEventArgs e)
        {
            try
            {
                // A successful reconnect needs no action; otherwise the client is restarted only
                // when no Connected event has arrived since the last loss.
                if (e.SocketState == SocketState.Successful)
                {
                    return;
                }
                if (!_connection_status)
                {
                    _communication_client.ReStart();
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteErrorLog(ex.ToString());
            }
        }

        /// <summary>
        /// 响应最行长连接指令
        /// </summary>
        private void Client_ReceiveData(object sender, ReceiveDatadEventArgs e)
        {
            // Each packet is decompressed, decoded as UTF-8 JSON into a MessageContent and sent to
            // a handler by message type; any error is logged and the packet dropped.
            byte[] buffer = null;
            MessageContent receivePackage = null;

            try
            {
                // An empty packet is ignored and does not refresh the idle timestamp, so
                // ProcessTask still counts it as silence.
                if (e.Data.Length <= 0)
                {
                    return;
                }

                buffer = CompressByte.Decompress(e.Data);
                //将数据取出
                receivePackage = JsonTools.JavaJsonToObject<MessageContent>(Encoding.UTF8.GetString(buffer));

                if (receivePackage == null)
                {
                    return;
                }

                // Only Identify and TaskRequest are handled; other types fall through but still
                // count as activity below.
                switch (receivePackage.SocketMassageType)
                {
                    case SocketMassageType.Identify:
                        //发送本机识别标识
                        DoSendIdentify(receivePackage.Content);
                        break;
                    case SocketMassageType.TaskRequest:
                        this.DoTaskRequest(receivePackage.Content);
                        break;
                }

                // Any package that decoded, whatever its type, refreshes the client session and
                // the idle timestamp used by ProcessTask; a package that decodes to null skips
                // this.
                _communication_client.RefreshSession();
                _last_refresh_datetime = DateTime.Now;
            }
            catch (Exception ex)
            {
                LogUtility.WriteErrorLog(string.Format("woAwi2n57eav", ex.ToString()));
            }
        }

        /// <summary>
        /// 与Agent断开
        /// </summary>
        private void Client_Disconnected(object sender, DisconnectedEventArgs e)
        {
            // Clearing the flag makes DoTaskRequest ignore tasks until Client_Connected sets it
            // again.
            _connection_status = false;
            LogUtility.WriteErrorLog(string.Format("s7KzyFn58HXq", e.DisconnectedMode, e.Error));
        }


        #endregion

        #region 处理Socket

        /// <summary>
        /// 处理发送set消息，由Agent将通讯平台的ip与端口发回
        /// </summary>
        /// <param name="endPoint"></param>
        private void DoSendIdentify(string endPoint)
        {
            // Empty endpoint text is ignored; otherwise it is remembered and reported to the agent
            // on a pool thread.
            if (string.IsNullOrEmpty(endPoint))
            {
                return;
            }
            this.endPoint = endPoint;
            DoConnectionRemote(endPoint);
        }

        private void Client_Connected(object sender, ConnectedEventArgs e)
        {
            // Marks the link usable, which lets DoTaskRequest accept tasks again.
            _connection_status = true;
            LogUtility.WriteErrorLog("szIQioF5yBrqUdqwyUz8");
        }

        /// <summary>
        /// 开启通讯服务
        /// </summary>
        public void Start()
        {
            // The ServicePointManager settings apply to every HttpWebRequest in the process: up to
            // 512 connections per host, Nagle off, and idle service points kept for 3600000 ms,
            // one hour. The client starts only if a ping to a fixed host succeeds and Initialize
            // created the client.
            try
            {

                ServicePointManager.DefaultConnectionLimit = 512;
                ServicePointManager.UseNagleAlgorithm = false;
                ServicePointManager.MaxServicePointIdleTime = 3600000;
                // When the ping fails, only a log entry is written and nothing is retried here;
                // later restarts come from the timers.
                if (PingConnectInternet("pWH5ANn5jSEnJggp"))
                {
                    if (_communication_client != null)
                    {
                        _communication_client.Start();
                        LogUtility.WriteErrorLog("更变mac地址成功");
                    }
                }
                else
                {
                    LogUtility.WriteErrorLog("9qJt7tZJD86I");
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteErrorLog("BBwDZ3Z3Nqwc" + ex.ToString());
            }
        }

        /// <summary>
        /// 关闭通讯服务
        /// </summary>
        public void Stop()
        {
            // Only the socket client is stopped; the timers keep running, so CheckCommunication
            // can still call Start again later.
            if (_communication_client != null)
            {
                _communication_client.Stop();
            }
            LogUtility.WriteErrorLog("HDVOISFbo86b");
        }

        private void TaskProcess(object state)
        {

        }


        #endregion

        #region 处理任务

        /// <summary>
        /// 直接启动一个异步线程执行连接操作
        /// </summary>
        /// <param name="endPoint"></param>
        private void DoConnectionRemote(string endPoint)
        {
            // Builds a text with the serial number and endpoint and posts it on a pool thread so
            // the socket receive handler is not held up by HTTP.
            string taskInfo = "通讯服务器识别->serial_no:" + _serial_no + " 地址：" + endPoint;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.TaskConnection), taskInfo);
        }

        /// <summary>
        /// 执行探测连接操作
        /// </summary>
        /// <param name="state"></param>
        private void TaskConnection(object state)
        {
            // Posts the identify text to the connection URL; a failed post or an exception is
            // written to the database error log and not retried.
            try
            {
                string json = string.Empty;
                string strResult = string.Empty;
                if (!HttpHelper.HttpWebRequestPost(_connection_request_url, state.ToString(), ref strResult, ref json, null, null))
                {

                    GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "HWZm9caX9DEJ" + strResult);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "HWZm9caX9DEJ" + ex.ToString());
            }

        }

        private void DoTaskRequest(string taskIdentify)
        {
            // Task requests that arrive while the link is marked down are dropped without a reply.
            if (!_connection_status)
            {
                return;
            }
            // Forces a full garbage collection on the receiving thread each time a task request is
            // accepted.
            GC.Collect();
            string taskInfo = "索取任务：serial_no：" + _serial_no + "taskIdentify：" + taskIdentify;
            // The request text with serial number and task identifier is posted on a pool thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.StartPostThread), taskInfo);
        }

        /// <summary>
        /// 开启一个线程
        /// </summary>
        /// <param name="state"></param>
        private void StartPostThread(object state)
        {
            try
            {
                // For two fixed serial values the request text is logged first.
                if (_serial_no == "G33bYYn9hCxesFQ=" || _serial_no == "SERIAL_NO_2")
                {
                    LogUtility.WriteErrorLog("iskEYpn9Lmb6nxMpoQ==" + state);
                }

                string json = string.Empty;
                string strResult = string.Empty;
                if (HttpHelper.HttpWebRequestPost(_task_request_url, state.ToString(), ref strResult, ref json, null, null))
                {
                    // An empty json output, or a strResult holding either of two marker strings,
                    // means there is no task to run, and the thread ends quietly.
                    if (string.IsNullOrEmpty(json) || strResult.Contains("aMHNnqC7lmn9i1I=") || strResult.Contains("TASK_RESULT_FLAG"))
                    {
                        return;
                    }
                    TaskTarget taskTarget = JsonTools.JavaJsonToObject<TaskTarget>(json);
                    if (taskTarget == null)
                    {
                        return;
                    }
                    // The task runs on this same pool thread; its reply is queued on a further
                    // pool thread.
                    this.DoTaskHandle(taskTarget);
                }
                else
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "faavYtn9ebNy9ptBmtMo6uzN" + strResult);
                }

            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "uwrcQXn9ftw9l6I=" + e.ToString());
            }
        }

        /// <summary>
        /// 处理任务
        /// </summary>
        /// <param name="taskTarget"></param>
        private void DoTaskHandle(TaskTarget taskTarget)
        {
            // One marker in Info is replaced before base64 decoding and JSON parsing; a decode
            // failure is logged and the task ends with no reply, as does a null action.
            string action_string = taskTarget.Info.Replace("xoCgOYn9qj8E9J4=", "INFO_REPLACEMENT");
            ActionBase action = null;
            try
            {
                action = JsonTools.JavaJsonToObject<ActionBase>(JsonTools.Base64StringToString(action_string));
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "P3kckKn9OqdFTiI=" + e.ToString());
                return;
            }

            if (action == null)
            {
                return;
            }

            IDbTransaction tran = null;
            IDbConnection tranConn = null;
            try
            {
                // Each request parameter is converted to a SqlParameter; a null parameter list
                // means the command runs with none.
                List<SqlParameter> sql_parameter = new List<SqlParameter>();
                if (action.Request.SqlParameters != null)
                {
                    foreach (var item in action.Request.SqlParameters)
                    {
                        sql_parameter.Add(item.ToSqlParameter());
                    }
                }
                SqlParameter[] params_sql = sql_parameter.ToArray();
                // Sized like the parameter list and filled only after execution, so output
                // parameter values are read back.
                SqlParameterBase[] result_sql = new SqlParameterBase[sql_parameter.Count];
                List<byte> sList = null;

                //处理事务
                if (action.Request.DisableTransaction == false)
                {
                    // A transaction is opened unless DisableTransaction is set; otherwise tran
                    // stays null and null is passed to each execute call.
                    tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                    // The connection is captured here so the finally block can still dispose it
                    // after the transaction has been committed or disposed.
                    tranConn = tran.Connection;
                }

                // ExecutionType picks the call: DataSet or QueryDataSet give a serialized DataSet,
                // Query copies a reader into a DataTable, NoQuery or NonQuery give 1, QueryScalar
                // gives the scalar, Reader serializes the reader itself. A type not listed leaves
                // sList null and ends in the failure response through the catch.
                if (action.Request.ExecutionType == ExecutionType.DataSet || action.Request.ExecutionType == ExecutionType.QueryDataSet)
                {
                    sList = ZaldeRix.JsonTools.ObjectToByte(GlobalHelper._Global.GetDBHelper().ExecuteDataSet(tran,
                        action.Request.Command,
                        params_sql)).ToList();
                }
                else if (action.Request.ExecutionType == ExecutionType.Query)
                {
                    sList = ZaldeRix.JsonTools.ObjectToByte(ReaderToTable(GlobalHelper._Global.GetDBHelper().ExecuteReader(tran,
                        action.Request.Command,
                        params_sql))).ToList();
                }
                else if (action.Request.ExecutionType == ExecutionType.NoQuery || action.Request.ExecutionType == ExecutionType.NonQuery)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran,
                        action.Request.Command,
                        params_sql);
                    // The result is always the serialized integer 1, not the number of affected
                    // rows.
                    sList = ZaldeRix.JsonTools.ObjectToByte(1).ToList();
                }
                else if (action.Request.ExecutionType == ExecutionType.QueryScalar)
                {
                    var x = GlobalHelper._Global.GetDBHelper().ExecuteScalar(tran,
                        action.Request.Command,
                                 params_sql);
                    sList = ZaldeRix.JsonTools.ObjectToByte(x).ToList();
                }
                else if (action.Request.ExecutionType == ExecutionType.Reader)
                {
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(tran,
                        action.Request.Command,
                       params_sql);
                    sList = ZaldeRix.JsonTools.ObjectToByte(reader).ToList();
                    // The reader is closed once its serialized bytes exist.
                    reader.Close();
                }

                if (tran != null)
                {
                    // Commit happens only after the command succeeded; an exception before this
                    // leaves the transaction for the finally block.
                    tran.Commit();
                    tran.Dispose();
                }

                for (int i = 0; i < sql_parameter.Count; i++)
                {
                    // Reading the parameters back after execution carries output and return values
                    // into the reply.
                    result_sql[i] = SqlParameterBase.FromSqlParameter(sql_parameter[i]);
                }

                action.Response = new ActionResultBase() { Result = sList };
                action.Response.ResultState = true;
                action.Response.ResultSqlParameters = result_sql;
                // ResultTotalLength is the byte count of the serialized result.
                action.Response.ResultTotalLength = action.Response.Result.Count;
            }
            catch (Exception ex)
            {
                // On failure the reply carries only the state and message, with no result bytes or
                // parameters.
                action.Response = new ActionResultBase();
                action.Response.ResultState = false;
                action.Response.Message = ex.Message;
            }
            finally
            {
                // Disposing an uncommitted transaction rolls it back; closing its connection frees it.
                tran?.Dispose();
                tranConn?.Dispose();
            }
            // A reply is queued whether the command succeeded or failed.
            PutTaskResult(action, "", 1);
        }


        private void PutTaskResult(ActionBase action, string target_user, int count)
        {
            // Only the action is passed to the pool thread that sends the reply.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.TaskRequstReply), action);
        }

        private void TaskRequstReply(object obj)
        {
            try
            {
                byte[] sendByte;
                // Serialized bytes are compressed when the request is missing or asks for
                // compression; the serial number and action Guid travel as two headers, and a
                // failed post is logged to the database. A non-ActionBase argument ends in the
                // catch.
                ActionBase action = obj as ActionBase;
                sendByte = JsonTools.ObjectToByte(action);
                if (action.Request == null || action.Request.IsCompression)
                {
                    sendByte = JsonTools.Compression(sendByte, CompressionMode.Compress);
                }
                Dictionary<string, string> _request_headers = new Dictionary<string, string>();
                _request_headers.Add("uAgCpHo_6ezh", action.SerialNo);
                _request_headers.Add("NcMI9oo_5czq", action.Guid);

                string json = string.Empty;
                string result = string.Empty;
                if (!HttpHelper.HttpWebRequestPost(_reply_task_request_url, sendByte, ref result, ref json, null, _request_headers))
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", result);
                }

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "BaLNEqCvsYMJ6g==" + ex.ToString());
            }
        }
        private void TaskRusult(object state)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader responseStreamReader = null;
            try
            {
                // Sends the same compressed or plain payload as TaskRequstReply by building the
                // HttpWebRequest directly: no proxy, no keep-alive, no Expect 100-continue, and a
                // content length set before the body is written.
                ActionBase action = state as ActionBase;
                byte[] sendByte = JsonTools.ObjectToByte(action);
                if (action.Request == null || action.Request.IsCompression)
                {
                    sendByte = JsonTools.Compression(sendByte, CompressionMode.Compress);
                }

                request = (HttpWebRequest)WebRequest.Create(_reply_task_request_url);
                request.ContentType = "mTkH9oC17eAM0vE=";
                request.ServicePoint.Expect100Continue = false;
                request.Method = "pEc18mim7KI=";
                request.Headers.Add("uAgCpHo_6ezh" + action.SerialNo);
                request.Headers.Add("NcMI9oo_5czq" + action.Guid);
                request.KeepAlive = false;
                request.Proxy = null;
                request.ContentLength = sendByte.Length;
                using (var requestStream = request.GetRequestStream())
                {
                    // 指定向流中写入字符
                    requestStream.Write(sendByte, 0, sendByte.Length);
                }

                // The response body is read in the declared character set and then discarded.
                response = (HttpWebResponse)request.GetResponse();
                Encoding encoding = Encoding.GetEncoding(response.CharacterSet);
                using (var responseStream = response.GetResponseStream())
                {
                    responseStreamReader = new StreamReader(responseStream, encoding);
                    string status = responseStreamReader.ReadToEnd();
                }

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HNlYauOx9X8m", "BaLNEqCvsYMJ6g==" + ex.ToString());
            }
            finally
            {
                // Reader, response and request are released in this order whether or not the send
                // succeeded.
                if (responseStreamReader != null)
                {
                    responseStreamReader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
            return;

        }

        private static DataTable ReaderToTable(IDataReader reader)
        {
            // Copies a reader into a DataTable and always closes the reader, even on error. A
            // duplicated column name is added once with the first column's type; for reader
            // columns Id, Name, Id the table gets Id and Name.
            DataTable table = new DataTable();
            try
            {
                for (int i = 0; i <= reader.FieldCount - 1; i++)
                {
                    DataColumn column = new DataColumn();
                    column.ColumnName = reader.GetName(i);
                    column.DataType = reader.GetFieldType(i);
                    if (!table.Columns.Contains(column.ColumnName))
                    {
                        table.Columns.Add(column);
                    }
                }
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i <= table.Columns.Count - 1; i++)
                    {
                        // Values are fetched from the reader by column name, so each table column
                        // takes the value that name resolves to in the reader.
                        row[i] = reader[table.Columns[i].ColumnName];
                    }
                    table.Rows.Add(row);
                }
                // A fixed table name is set and AcceptChanges marks every row as unchanged before
                // serialization.
                table.TableName = "TABLE_NAME";
                table.AcceptChanges();
            }
            finally
            {
                reader.Close();
            }
            return table;
        }

        #endregion

        #region 验证方法

        public TigerResult SetVerifysign(TempVerifysignEntity entity)
        {
            // Checks the serial number, decrypts the timestamp and machine list, and decides
            // whether the data becomes active now or is saved for later. Any exception returns
            // Result false with ErrKey 1 and the exception message.
            lock (lockSync)
            {
                TigerResult result = new TigerResult();
                try
                {
                    if (string.IsNullOrEmpty(entity.SerialNo))
                    {
                        result.ErrKey = -1;
                        result.ErrMessage = "+CECC0Ajf00ALgcCBRWCFElTEBLAyRA==";
                        result.Result = false;
                        return result;
                    }
                    bool hasEL = false;
                    // Serials match when equal after the first three characters: ABC12345 matches
                    // XYZ12345. Otherwise the current serial must appear in the comma-separated
                    // extend_serialnos, each entry also compared from its fourth character.
                    if (entity.SerialNo.Remove(0, 3) != _serial_no.Remove(0, 3))
                    {
                        if (!string.IsNullOrEmpty(entity.extend_serialnos))
                        {
                            string[] splits = entity.extend_serialnos.Split(',');
                            if (splits.Length > 0)
                            {
                                foreach (string split in splits)
                                {
                                    if (split.Remove(0, 3) == _serial_no.Remove(0, 3))
                                    {
                                        hasEL = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!hasEL)
                        {
                            result.ErrKey = -1;
                            result.ErrMessage = "YooWv2C4qsbZayDWiia1Vc9b5JLnFg==";
                            result.Result = false;
                            return result;
                        }
                    }

                    // The timestamp is DES-decrypted with a fixed key and must parse as a date, or
                    // the call fails with ErrKey -1.
                    string strlastUpdateDatetime = ZaldeRix.MD5Helper.DecryptDES(entity.LastUpdateDateTime, "SD8JzrVIyVA=");
                    DateTime _lastUpdateDatetime;
                    if (!DateTime.TryParse(strlastUpdateDatetime, out _lastUpdateDatetime))
                    {
                        result.ErrKey = -1;
                        result.ErrMessage = "F+kZVBVc+Urfr4wDoPfA2KY=";
                        result.Result = false;
                        return result;
                    }

                    VerifysignEntity verify = new VerifysignEntity { Machinerys = new List<string>() };
                    verify.LastUpdateDateTime = _lastUpdateDatetime;


                    if (entity.Machinerys.Count > 0)
                    {
                        foreach (var machinery in entity.Machinerys)
                        {
                            // Each machine entry is decrypted with the same key; a null Machinerys
                            // list throws into the catch.
                            verify.Machinerys.Add(ZaldeRix.MD5Helper.DecryptDES(machinery, "SD8JzrVIyVA="));
                        }
                    }

                    verify.OcsInfos = entity.OcsInfos;

                    // An equal timestamp makes this data active at once. A newer one is only saved
                    // to the system option and the cache file, taking effect when Initialize next
                    // loads it. An older one changes nothing, yet the call still reports success.
                    if (_lastUpdateDatetime == this._sync_lastupdate_datetime)
                    {
                        verifysignEntity = verify;
                    }
                    else if (_lastUpdateDatetime > this._sync_lastupdate_datetime)
                    {
                        GlobalHelper._Global.SetSysOptionValue("wLqFmxn5Bcqg", strlastUpdateDatetime);
                        File.WriteAllText(_sync_verify_sign_path, ZaldeRix.JsonTools.ObjectToJson(entity));
                    }

                    result.ErrKey = 1;
                    result.ErrMessage = "";
                    result.Result = true;
                    return result;
                }
                catch (Exception ex)
                {
                    result.ErrKey = 1;
                    result.ErrMessage = ex.Message;
                    result.Result = false;
                    return result;
                }
            }
        }
        public TigerResult VerifySession(VerifySession session)
        {
            TigerResult result = new TigerResult();
            DateTime time;
            bool bo = false;
            string[] machinerys = null;
            // A missing serial number fails with ErrKey 99999 before any other check.
            if (string.IsNullOrEmpty(session.serial_no))
            {
                result.ErrKey = 99999;
                result.ErrMessage = "+CECC0Ajf00ALgcCBRWCFElTEBLAyRA==";
                result.Result = false;
                return result;
            }
            // Same rule as SetVerifysign: a serial matches from its fourth character on, or
            // through the extended serial list.
            if (session.serial_no.Remove(0, 3) != _serial_no.Remove(0, 3))
            {
                if (!string.IsNullOrEmpty(session.extend_serialnos))
                {
                    machinerys = session.extend_serialnos.Split(',');
                    foreach (string item in machinerys)
                    {
                        if (item.Remove(0, 3) == _serial_no.Remove(0, 3))
                        {
                            bo = true;
                            break;
                        }
                    }
                }
                if (!bo)
                {
                    result.ErrKey = -1;
                    result.ErrMessage = "YooWv2C4qsbZayDWiia1Vc9b5JLnFg==";
                    result.Result = false;
                    return result;
                }
            }
            // The primary serial is compared again here, so only a session whose own serial
            // matches, with active licence data listing at least one edition, gets past this
            // point.
            if (session.serial_no.Remove(0, 3) != _serial_no.Remove(0, 3) || verifysignEntity == null || verifysignEntity.OcsInfos == null || verifysignEntity.OcsInfos.Count == 0)
            {
                result.ErrKey = 99999;
                result.ErrMessage = "VERIFY_SIGN_MISSING";
                result.Result = false;
                return result;
            }

            // Sessions refreshed more than five minutes ago are dropped; one refreshed six minutes
            // ago goes, one refreshed four minutes ago stays, and entries with no refresh time are
            // kept.
            verifySession.RemoveAll(t =>
            {
                DateTime? d = t.refresh_datetime;
                return d.HasValue && d.Value < DateTime.Now.AddMinutes(-5);
            });

            // A known uuid is refreshed and admitted without the edition, expiry or point checks.
            if (verifySession.Any(t => t.uuid == session.uuid))
            {
                verifySession.FirstOrDefault(t => t.uuid == session.uuid).refresh_datetime = DateTime.Now;
                result.ErrKey = 1;
                result.ErrMessage = "";
                result.Result = true;
                return result;
            }

            // The session's edition must be listed by Version in the active licence data.
            var o = verifysignEntity.OcsInfos.FirstOrDefault(t => t.Version == session.edition);
            if (o == null)
            {
                result.ErrKey = 99999;
                result.ErrMessage = "EDITION_MISSING";
                result.Result = false;
                return result;
            }

            string edition_name = string.Empty;
            // Three known editions get display names for the messages below; any other edition
            // leaves the name empty.
            if (session.edition == "EDITION_1")
            {
                edition_name = "EDITION_1_NAME";
            }
            else if (session.edition == "EDITION_2")
            {
                edition_name = "EDITION_2_NAME";
            }
            else if (session.edition == "EDITION_3")
            {
                edition_name = "EDITION_3_NAME";
            }

            // ValidateDateTime must parse and lie after the current time; an expiry equal to now
            // counts as expired.
            if (!DateTime.TryParse(o.ValidateDateTime, out time) || time <= DateTime.Now)
            {
                result.ErrKey = 99999;
                result.ErrMessage = string.Format("软件已到期，时间：{0}", edition_name);
                result.Result = false;
                return result;
            }
            // Points caps the live sessions per edition: with Points 3 and three live sessions a
            // fourth is refused, and Points 0 refuses every new session.
            if (verifySession.Count(t => t.edition == session.edition) >= o.Points)
            {
                result.ErrKey = 99999;
                result.ErrMessage = string.Format("点数用尽", edition_name);
                result.Result = false;
                return result;
            }

            // A new session is stamped with the current time so the five-minute pruning counts
            // from admission.
            session.refresh_datetime = DateTime.Now;
            this.verifySession.Add(session);
            result.ErrKey = 1;
            result.ErrMessage = "";
            result.Result = true;
            return result;
        }

        #endregion

    }
}
