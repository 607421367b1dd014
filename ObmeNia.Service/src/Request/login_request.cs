/*
 * Handles a login call and returns its result as a JSON-serialized TigerResult on each exit path.
 * Execute checks the input, looks up the user by id and encrypted password, and optionally checks
 * that the user belongs to a branch. When not running as middleware, it also checks the resolved
 * edition against the configured versions, the device points and the expiry date. It then loads
 * the user's functions and, unless verifying is set, fills options, function lists, review flags
 * and a terminal code before registering the session for uuid. Failure codes depend on verifying:
 * "true" gives ErrKey "0010" through CreateErrorKey, anything else gives "0002".
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// oper_id, uuid, serial_no, dbHelper and Connection are not declared here and come from
    /// base_request.
    /// </summary>
    public class login_request: base_request,IRequest
    {
        private string _user;
        private string _password;
        private string _model;
        /// <summary>
        /// When this holds "true", failures after the credential check carry ErrKey "0010" instead
        /// of "0002". Any non-empty value skips the option and function loading in Execute.
        /// </summary>
        private string _verifying;
        private string _brand_no;
        /// <summary>
        /// Serial numbers for which GetVerifysign skips the signkey query and returns an empty
        /// machine list.
        /// </summary>
        private List<string> NotVerifysign;
        /// <summary>
        /// 登录名
        /// </summary>
        public string user { get => _user; set => _user = value; }
        /// <summary>
        /// 密码
        /// </summary>
        public string password { get => _password; set => _password = value; }
        public string model { get => _model; set => _model = value; }
        /// <summary>
        /// Login runs without an existing session because Execute itself creates the session at the
        /// end.
        /// </summary>
        public override bool VerifySession => false;
        /// <summary>
        /// 强制登录
        /// </summary>
        public string verifying { get => _verifying; set => _verifying = value; }
        /// <summary>
        /// 商户简码
        /// </summary>
        public string brand_no { get => _brand_no; set => _brand_no = value; }
        /// <summary>
        /// 执行方法
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            // A supplied user overrides oper_id. Otherwise the oper_id already set on the request
            // is used.
            if (!string.IsNullOrEmpty(user))
            {
                oper_id = user;
            }
            // A missing id or password gives "0002" whatever verifying holds, because
            // CreateErrorKey is not used here.
            if (string.IsNullOrEmpty(oper_id) || string.IsNullOrEmpty(password))
            {
                var result = new TigerResult<string>() { Result = false, ErrMessage = "登录信息为空,请填写姓名和密码" };
                result.ErrKey = "0002";
                return JsonConvert.SerializeObject(result);
            }
            // uuid keys both the session and the terminal row in getTerminal, so login stops
            // without it.
            if (string.IsNullOrEmpty(uuid))
            {
                var result = new TigerResult<string>() { Result = false, ErrMessage = "设备码为空，请重登录" };
                result.ErrKey = "0005";
                return JsonConvert.SerializeObject(result);
            }
            // The query compares against the stored encrypted form, so the plain password never
            // reaches the SQL text.
            var p = Utility.Utility.EncyptPass(password, false);
            try
            {
                // SqlValue doubles single quotes so each value stays inside its quoted literal,
                // e.g. O'Neil becomes O''Neil.
                var cmdText = string.Format(COMMAND_TEXT.SELECT_USER, SqlValue(oper_id), SqlValue(p));

                TigerResult<user> result = DataService.GetDataForSql<user>(dbHelper, cmdText);
                if (result.Result)
                {
                    // A successful query with no row, or a row whose id differs (the comparison is
                    // case-sensitive), is answered as a wrong account or password.
                    if (result.Data == null || result.Data.oper_id != oper_id)
                    {
                        var resultT = new TigerResult<string>() { Result = false, ErrMessage = "账号密码错误，请确认" };
                        resultT.ErrKey = "0002";
                        return JsonConvert.SerializeObject(resultT);
                    }
                    // An empty stored edition falls back to the version of the first entry in
                    // Connection.ocss.
                    if (string.IsNullOrEmpty(result.Data.edition))
                    {
                        result.Data.edition = Connection.ocss[0].version;
                    }
                    // The branch check runs only when brand_no is given. Realize returning -1
                    // means an error, 0 means the user is not in that branch, and any other value
                    // lets login continue.
                    if (!string.IsNullOrEmpty(brand_no))
                    {
                        var verify = new ba_branch_verify_request() { branch_no = brand_no, oper_id = oper_id, serial_no = serial_no, uuid = uuid };
                        verify.SetDbHelper();
                        TigerResult<int> r = verify.Realize();
                        switch (r.Data)
                        {
                            case -1:
                                {
                                    TigerResult<string> responses = new TigerResult<string>() { Result = false, ErrMessage = "系统发生错误，请重新登录" };
                                    responses.ErrKey = CreateErrorKey();
                                    return JsonConvert.SerializeObject(responses);
                                }
                            case 0:
                                {
                                    TigerResult<string> responses = new TigerResult<string>() { Result = false, ErrMessage = $"账号({oper_id})不在({brand_no})门店下，请联系管理员处理" };
                                    responses.ErrKey = CreateErrorKey();
                                    return JsonConvert.SerializeObject(responses);
                                }
                            default: break;
                        }
                    }

                    // The mapped edition is what gets compared with ocss versions and is later
                    // split on '_' to filter functions.
                    var edition = this.Connection.GetEdition(result.Data.edition);
                    result.Data.edition = edition;

                    // In middleware mode the version, device point and expiry checks are all
                    // skipped.
                    if (!ConnectionSetting.IsMiddleWare)
                    {
                        if (Connection.ocss == null || Connection.ocss.Count == 0)
                        {
                            var response = new TigerResult<string>() { Result = false, ErrMessage = "未被支持的版本，请联系管理员处理" };
                            response.ErrKey = CreateErrorKey();
                            return JsonConvert.SerializeObject(response);
                        }
                        // The edition must equal one configured version exactly; otherwise it is
                        // reported as too old.
                        if (!Connection.ocss.Exists(t => t.version == edition))
                        {
                            var response = new TigerResult<string>() { Result = false, ErrMessage = $"用户[{oper_id}]版本过低：您的当前版本为：{result.Data.edition} 请联系客服反馈升级" };
                            response.ErrKey = CreateErrorKey();
                            return JsonConvert.SerializeObject(response);
                        }

                        // The device (serial_no, uuid, model) is checked against the edition's
                        // points, with "name(id)" passed as the user label.
                        var points = Connection.GetPoints(edition);
                        var tValidata = Utility.Utility.ValidataPoints(serial_no, edition, uuid, model, points, string.Format("{0}({1})", result.Data.oper_user, result.Data.oper_id));
                        if (tValidata.Result == false)
                        {
                            var response = new TigerResult<string>()
                            {
                                Result = false,
                                ErrMessage = tValidata.ErrMessage
                            };
                            response.ErrKey = CreateErrorKey();
                            return JsonConvert.SerializeObject(response);
                        }
                        // Branch "00" becomes "MULTI_", which getpower tests with Contains to keep
                        // multi-branch functions enabled.
                        if (result.Data.branch_no.Trim() == "00")
                        {
                            result.Data.branch_no = "MULTI_";
                        }

                        // FirstOrDefault cannot return null here, because the Exists check above
                        // already matched this edition.
                        result.Data.valid_date = Connection.ocss.FirstOrDefault(t => t.version == edition).valid_date.ToString();
                        var version_name = "";
                        // This builds a leading-comma list and then strips the first character,
                        // e.g. versions A and B give ",A,B" and then "A,B".
                        Connection.ocss.ForEach(t => version_name = version_name + "," + t.version_name);
                        result.Data.version_name = version_name != "" ? version_name.Substring(1, version_name.Length - 1) : "";

                        // The difference is taken from today's midnight. For example, valid_date
                        // ten days ahead gives 10, so the Tag warns "10天后到期". The Tag is set
                        // before the negative check, so an expired version still ends in the error
                        // below.
                        var days = (Convert.ToDateTime(result.Data.valid_date) - DateTime.Now.Date).TotalDays;
                        if (days <= 30)
                        {
                            result.Tag = string.Format("版本将在{0}天后到期，请及时续费", Convert.ToInt32(days));
                        }
                        if (days < 0)
                        {
                            var response = new TigerResult<string>() { Result = false, ErrMessage = "版本已过期，请联系管理员处理" };
                            response.ErrKey = CreateErrorKey();
                            return JsonConvert.SerializeObject(response);
                        }
                    }

                    // A user with no functions is rejected before any session is registered.
                    Dictionary<string, string> funcMap = Utility.Utility.GetUserFuncs(dbHelper, oper_id);
                    if (funcMap == null || funcMap.Count == 0)
                    {
                        var response = new TigerResult<string>() { Result = false, ErrMessage = $"用户[{oper_id}]没有任何功能，请联系管理员处理。" };
                        response.ErrKey = CreateErrorKey();
                        return JsonConvert.SerializeObject(response);
                    }

                    // Only an empty verifying gets the full payload. With verifying set, the user
                    // record is returned and the session is still registered, but the funcs,
                    // classes, flags and terminal are left unfilled.
                    if (string.IsNullOrEmpty(verifying))
                    {
                        // The option lookup defaults to "N", and the user fields are overwritten
                        // only when a non-empty value comes back.
                        var itemRepeat = Utility.Utility.GetSystemOptionValue(dbHelper, "FEENAME_USE", "N");
                        if (!string.IsNullOrEmpty(itemRepeat))
                        {
                            result.Data.itemRepeat = itemRepeat;
                        }
                        var use2Unit = Utility.Utility.GetSystemOptionValue(dbHelper, "USE_2UNIT_FLAG", "N");
                        if (!string.IsNullOrEmpty(use2Unit))
                        {
                            result.Data.use_2unit_flag = use2Unit;
                        }

                        // Functions are kept when their func_id, as a string, is a key of funcMap,
                        // and are ordered by sort_no. The next step keeps only those whose
                        // func_version contains the edition part after '_', e.g. "W58" from
                        // "Distribution_W58".
                        var funcs = Request.system.SystemFuncService.GenarateFunc().Where(t => funcMap.Keys.Contains(t.func_id.ToString())).OrderBy(a => a.sort_no).ToList();
                        var tempEdition = edition.Split('_');
                        funcs = funcs.Where(t => t.func_version.Contains(tempEdition[1])).ToList();
                        Logs.Error("签名", string.Format("serial_no:{0},edition:{1}", serial_no, tempEdition[1]));

                        // A failed review-flag lookup is returned as is, so its own ErrKey and
                        // message reach the client.
                        var _rf = Utility.Utility.GetReviewFlags(dbHelper, oper_id);
                        if (!_rf.Result)
                        {
                            return JsonConvert.SerializeObject(_rf);
                        }
                        result.Data.review_flags = _rf.Data.ToArray();
                        // Only the function classes used by at least one remaining function are
                        // sent, ordered by sort_no.
                        result.Data.func_clss = Request.system.SystemFuncService.GenarateFuncCls().Where(t => funcs.Select(a => a.func_cls).Contains(t.func_cls_id)).OrderBy(a => a.sort_no).ToArray();
                        result.Data.funcs = funcs.ToArray();

                        result.Data.terminal = getTerminal();
                        Utility.Utility.GetClsforUser(dbHelper, serial_no, oper_id, true);
                    }

                    // The session is registered only here, after every check has passed. Each
                    // earlier return leaves uuid without a session.
                    SessionManager.Instance.AddOrUpdateSession(uuid, true);
                    Logs.Error("签名", "完成");
                    return JsonConvert.SerializeObject(result);
                }
                else
                {
                    // This branch handles a failed query. A forced login ("true") is answered with
                    // Result true and ErrKey "0010" instead of an error.
                    if (string.IsNullOrEmpty(verifying) == false && verifying == "true")
                    {
                        var response = new TigerResult<string>() { Result = true, ErrMessage = "" };
                        response.ErrKey = "0010";
                        return JsonConvert.SerializeObject(response);
                    }
                    // A failed query without an ErrKey is read as a disabled account.
                    if (string.IsNullOrEmpty(result.ErrKey))
                    {
                        var response = new TigerResult<string>() { Result = false, ErrMessage = "账号已停用，请确认" };
                        response.ErrKey = "0002";
                        return JsonConvert.SerializeObject(response);
                    }
                    // ErrKeys "N" and "0010" are passed through in the original user-typed result.
                    if (result.ErrKey == "N" || result.ErrKey == "0010")
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    // ErrKey "true" from the query is turned into the wrong-credentials message.
                    // Every remaining case is wrapped with "0002".
                    if (result.ErrKey == "true")
                    {
                        result.ErrMessage = "账号密码错误，请确认";
                    }
                    var responses = new TigerResult<string>() { Result = false, ErrMessage = result.ErrMessage };
                    responses.ErrKey = "0002";
                    return JsonConvert.SerializeObject(responses);
                }
            }
            catch (Exception ex)
            {
                Logs.Error("签名", ex.ToString());
                // The condition reduces to verifying != "true". Only a forced login gets Result
                // true with "0010", matching the failed-query branch.
                if(string.IsNullOrEmpty(verifying) == true || (string.IsNullOrEmpty(verifying) == false && verifying != "true"))
                {
                    var result = new TigerResult<string>() { Result = false, ErrMessage = "系统发生错误，请重新登录" };
                    result.ErrKey = "0002";
                    return JsonConvert.SerializeObject(result);
                }
                else
                {
                    var result = new TigerResult<string>() { Result = true, ErrMessage = "系统发生错误，请重新登录" };
                    result.ErrKey ="0010";
                    return JsonConvert.SerializeObject(result);
                }
            }
        }
        /// <summary>
        /// 获取签名对象
        /// </summary>
        /// <param name="edition"></param>
        /// <returns></returns>
        private VerifysignEntity GetVerifysign(string edition)
        {
            // Returns null in middleware mode or when the query fails. Otherwise each non-blank
            // signkey is DES-encrypted into Machinerys, blank keys are skipped, and the current
            // time is encrypted into LastUpdateDateTime.
            if (ConnectionSetting.IsMiddleWare)
            {
                return null;
            }
            DbHelper dbHereservesper = null;
            dbHereservesper = ConnectionSetting.OnlineSourceDB;

            VerifysignEntity os = new VerifysignEntity();
            var machinerysT = new List<string>();
            // Serial numbers listed in NotVerifysign still get an entity, with an empty machine
            // list and the timestamp.
            if (!this.NotVerifysign.Contains(serial_no))
            {
                var cmdText = string.Format(COMMAND_TEXT.GET_IOS_VERIFYSIGN, SqlValue(serial_no), SqlValue(edition));
                var result = DataService.GetDataForSql<System.Data.DataTable>(dbHereservesper, cmdText);
                if (result.Result)
                {
                    foreach (System.Data.DataRow item in result.Data.Rows)
                    {
                        var sign = item["signkey"].ToString();
                        if (string.IsNullOrEmpty(sign))
                        {
                            continue;
                        }
                        machinerysT.Add(Utility.MD5Helper.EncryptDES(sign, "CHANGEME"));
                    }
                }
                else
                {
                    return null;
                }
            }

            os.LastUpdateDateTime=Utility.MD5Helper.EncryptDES(DateTime.Now.ToString(),"CHANGEME");
            os.Machinerys = machinerysT;
            return os;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <returns></returns>
        private string CreateErrorKey()
        {
            // verifying "true" gives "0010"; null, empty or any other value gives "0002".
            string errKey;
            if (string.IsNullOrEmpty(verifying) == false && verifying == "true")
                errKey = "0010";
            else
                errKey = "0002";
            return errKey;
        }
        private string getTerminal()
        {
            // 获取终端号
            string terminal = "";
            string newTerminal = "";
            // Terminal rows are keyed by uuid, stored in the operator column, together with
            // serial_no.
            string findStatement = string.Format(@"SELECT terminal from ba_connection_m WHERE operator = '{0}' and serial_no = '{1}'", SqlValue(uuid), SqlValue(serial_no));
            TigerResult<System.Data.DataTable> result = DataService.GetDataForSql<System.Data.DataTable>(ConnectionSetting.OnlineSourceDB, findStatement);
            if (result.Result)
            {
                // With exactly two rows, the first row's terminal is returned without any update.
                // Zero rows, or more than two, leave terminal empty, so "A1" is written.
                if (result.Data.Rows.Count == 2)
                {
                    return result.Data.Rows[0]["terminal"].ToString();
                }
                if (result.Data.Rows.Count == 1)
                {
                    terminal = result.Data.Rows[0]["terminal"].ToString();
                }
            }
            // Codes are a letter followed by a digit: "A3" becomes "A4", while "A9" moves the
            // letter one ASCII step and resets the digit, giving "B1". Only the second character
            // is read, so "A12" becomes "A2".
            if (string.IsNullOrEmpty(terminal))
            {
                newTerminal = "A1";
            }
            else if (Convert.ToInt32(terminal.Substring(1, 1)) >= 9)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                byte[] byteArray = new byte[] { (byte)(asciiEncoding.GetBytes(terminal.Substring(0, 1))[0] + 1) };
                newTerminal = asciiEncoding.GetString(byteArray) + "1";
            }
            else
            {
                newTerminal = terminal.Substring(0, 1) + (Convert.ToInt32(terminal.Substring(1, 1)) + 1).ToString();
            }
            // The statement updates the existing row for this uuid and serial_no, or inserts one,
            // so the next login counts on from the new code.
            string addStatements = string.Format(@"IF EXISTS(SELECT 1 FROM ba_connection_m WHERE operator = '{0}' and serial_no = '{1}') UPDATE ba_connection_m SET terminal = '{2}' WHERE operator = '{0}' and serial_no = '{1}' ELSE INSERT INTO ba_connection_m(operator,serial_no,terminal) VALUES('{0}','{1}','{2}')", SqlValue(uuid), SqlValue(serial_no), newTerminal);
            DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, addStatements);
            return newTerminal;
        }
        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        private List<power> getpower(string branch_no)
        {
            // The picking power follows the pick group: an empty group gives "N" and any group
            // gives "true". For branches other than MULTI_, enabled purchase becomes "false" and
            // demand, distribution and loading functions become "N". Purchase is also forced to
            // "false" when no Distribution_W58 version is configured.
            var funcMap = Utility.Utility.GetPickGroupforUser(dbHelper, serial_no, oper_id);
            List<power> powers = new List<power>();
            foreach (var i in Utility.Utility.GetUserRights(dbHelper, oper_id))
            {
                var point = getpower(i.func, i.value);
                if (point.func == func.picking && funcMap == "")
                {
                    point.value = "N";
                }
                if (point.func == func.picking && funcMap != "")
                {
                    point.value = "true";
                }
                if (!branch_no.Contains("MULTI_") && point.value == "true")
                {
                 
                    if (point.func == func.purchase)
                    {
                        point.value = "false";
                    }
                    if (point.func == func.demand)
                    {
                        point.value = "N";
                    }
                    if (point.func == func.distri_task)
                    {
                        point.value = "N";
                    }
                    if (point.func == func.dtbt_pick_sep)
                    {
                        point.value = "N";
                    }
                    if (point.func == func.dtbt_load_car)
                    {
                        point.value = "N";
                    }
                }
                if (point.func == func.purchase)
                {
                    if(Connection.ocss.Where(p=>p.version == ObmeNia.Service.Models.version.Distribution_W58.ToString()).Count()==0)
                    {
                        point.value = "false";
                    }
                }
                powers.Add(point);
            }
            return powers;
        }
        /// <summary>
        /// The version checks run in order W58, W57, W56, and the first one that lists the function
        /// returns it with its value. Functions no configured version allows come back as
        /// func.note, which powerConvert drops.
        /// </summary>
        private ObmeNia.Service.Models.power getpower(ObmeNia.Service.Models.func point, string value)
        {
            if (Connection.ocss.Where(t => t.version == version.Distribution_W58.ToString()).Count() > 0)
            {
                if (point == default(func) || point == func.demand || point == func.purchase
                    || point == func.purchase_rpt
                    || point == func.purchase_in
                    || point == func.purchase_validata_in
                    || point == func.distri_task
                    || point == func.picking
                    || point == func.dtbt_pick_sep
                    || point == func.dtbt_load_car
                    || point == func.invty_make
                    || point == func.branch_recpt
                    || point == func.item_add || point == func.item_edit || point == func.item_edit_price
                    || point == func.item_rpt || point == func.collect)
                    return new power(point, value);
            }
            if (Connection.ocss.Where(t => t.version == ObmeNia.Service.Models.version.Sale_W57.ToString()).Count() > 0)
            {
                if (point == func.item_add || point == func.item_rpt ||
                             point == func.purchase ||
                             point == func.purchase_rpt ||
                             point == func.invty_make ||
                             point == func.item_edit || point == func.item_edit_price) return new power(point, value);
                if (point == func.posSaleBatch) return new power(point, value);
                if (point == func.posSale) return new power(point, value);
                if (point == func.clock) return new power(point, value);
                if (point == func.in_common || point == func.collect) return new power(point, value);
                if (point == func.allocate) return new power(point, value);
            }
            if (Connection.ocss.Where(t => t.version == version.WarehouseOperator_W56.ToString()).Count() > 0)
            {
                if (point == func.item_add || point == func.item_rpt ||
                point == func.purchase ||
                point == func.purchase_rpt ||
                point == func.invty_make ||
                point == func.item_edit || point == func.item_edit_price ||
                point == func.in_common || point == func.collect ||
                point == func.allocate) return new power(point, value);
            }

            return new power(func.note, value);
        }
        /// <summary>
        ///功能名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // This name is also the label that Execute uses for its log entries.
            return "签名";
        }

        /// <summary>
        /// Entries mapped to func.note by getpower are skipped. m carries the enum name and power
        /// carries the value string.
        /// </summary>
        private m_power[] powerConvert(List<power> powers)
        {
            var result = new List<m_power>();
            foreach (var i in powers)
            {
                if (i.func == func.note) continue;
                result.Add(new m_power() { m = i.func.ToString(), power = i.value });

            }
            return result.ToArray();
        }
        private void UpdateDataBase()
        {

        }
        /// <summary>
        /// A null value stays null, which string.Format renders as an empty string inside the
        /// quotes.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
