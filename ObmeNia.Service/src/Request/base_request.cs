/*
 * Abstract base for service requests: it carries the store serial number, the operator, the
 * session uuid and the sign, and decides which database the request runs against. SetDbHelper must
 * be called before dbHelper or Connection are used. It may check the session, then refreshes
 * centralized info, looks up the store connection and can switch the helper to that store's
 * channel. If SetDbHelper is never called, dbHelper falls back to the online source database and
 * Connection stays null.
 */
using System;
using System.Web;
using ObmeNia.Service.Models;
using Tiger.DataAccessEx;
using System.Data.SqlClient;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;
using Globals.Result;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 公用参数
    /// </summary>
    public abstract class base_request
    {
        /// <summary>
        /// Filled lazily by dbHelper, or replaced in SetDbHelper once a store connection is found.
        /// </summary>
        private DbHelper _helper;
        private connection _connection;
        /// <summary>
        /// 数据库连接
        /// </summary>
        protected DbHelper dbHelper { get { if (_helper == null) _helper =  ConnectionSetting.OnlineSourceDB; return _helper; } }
        /// <summary>
        /// 门店连接
        /// </summary>
        protected connection Connection { get { return _connection; } }

        /// <summary>
        /// Returns either a session failure or the connection lookup result; _connection is stored
        /// only when the lookup succeeds.
        /// </summary>
        public TigerResult<connection> SetDbHelper()
        {
            if (VerifySession)
            {
                // With no uuid, the concrete request type name is logged, and the call is rejected
                // with "001" unless middleware mode is on.
                if (string.IsNullOrEmpty(this.uuid))
                {
                    try
                    {
                        string name = this.GetType().Name;
                        Logs.Debug("service", "web service call：" + name);
                    }
                    catch (Exception ex)
                    {
                        Logs.Debug("service", "web service call：" + ex.ToString());
                    }
                    if (ConnectionSetting.IsMiddleWare == false)
                    {
                        return new TigerResult<connection>(false, "SerialNo") { ErrKey = "001" };
                    }
                }
                else
                {
                    if (ConnectionSetting.IsMiddleWare == false)
                    {
                        // Middleware mode skips this check, and any other VerifyType value falls
                        // through to the lookup.
                        switch (SessionManager.Instance.VerifySession(this.uuid))
                        {
                            case VerifyType.Success:
                                break;
                            case VerifyType.Failed:
                                return new TigerResult<connection>(false, "SerialNo") { ErrKey = "001" };
                            case VerifyType.LoseeFficacy:
                                return new TigerResult<connection>(false, "OutOfTime") { ErrKey = "002" };
                        }
                    }
                }
            }
            //检查更新中心化信息
            Utility.Utility.UpdateOCSInfo(this.serial_no);

            var ts = Utility.Utility.GetConnction(serial_no);
            if (ts.Result) {
                _connection = ts.Data;
                // When VerifyDatabase is false, _helper keeps its current value, so dbHelper still
                // falls back lazily to the online source database.
                if (VerifyDatabase)
                {
                    _helper = ConnectionSetting.GetClientChannel(Connection);
                }
            }
            return ts;

        }
        /// <summary>
        /// 验证客户端操作参数
        /// </summary>
        public virtual bool VerifySession { get { return true; } }
        /// <summary>
        /// 验证是否链接门店服务器
        /// </summary>
        public virtual bool VerifyDatabase { get { return true; } }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string serial_no { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 与api.vip_account_session 对比 是否有效
        /// </summary>
        public string uuid { get; set; }
        public string sign { get; set; }

        protected base_request()
        {
        }
    }
}
