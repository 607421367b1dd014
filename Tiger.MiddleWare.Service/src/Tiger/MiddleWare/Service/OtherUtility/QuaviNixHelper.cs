/*
 * Handles card requests that arrive as Base64 text. Each decoded payload ends in a ten-digit
 * Unix-seconds expiry, and the rest is appended to a request address whose JSON reply must have
 * status OK and a data object. The data's user_id, name and time go into an EXEC sp_QuaviNixUser
 * statement, along with vip_type, which is loaded once at type initialization. If a key option is
 * set and the sync option equals "1", the statement is posted remotely and must succeed before it
 * runs locally. GetUser reports every outcome as JSON, while GetCardID returns the bare user id
 * and rethrows errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Tiger.MiddleWare.Business;
using ZaldeRix;
using Tiger.Utility;
using Tiger.Utility.DbAccess;
using System.Web;
namespace Tiger.MiddleWare.Service.OtherUtility
{
    public partial class QuaviNixHelper
    {
        /// <summary>
        /// Shared by every statement BuildUserSql builds; it stays empty if the option read below
        /// fails.
        /// </summary>
        public static string vip_type = "";

        static QuaviNixHelper()
        {
            try
            {
                vip_type = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("光电卡对应VIP_ID", ""));
            }
            catch (Exception ss)
            {
                // A failed read is only logged, so type initialization does not fail and vip_type
                // keeps its empty default.
                GlobalHelper._Global.WriterErrorLogToDataBase("获取光电卡对应VIP_ID异常", ss.ToString());
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so each value stays inside its quoted literal, e.g. O'Brien
            // becomes O''Brien; null passes through and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string BuildUserSql(Dictionary<string, object> _dic)
        {
            // The dictionary indexer throws KeyNotFoundException when user_id, name or time is
            // absent, which the callers' catch blocks handle; a null name falls back to the
            // trimmed user id.
            string userID = _dic["user_id"].ToString().Trim();
            return string.Format("EXEC sp_QuaviNixUser '{0}','{1}','{2}','{3}'",
                EscapeSql(userID),
                EscapeSql(vip_type),
                EscapeSql(_dic["name"] == null ? userID : _dic["name"].ToString().Trim()),
                EscapeSql(_dic["time"].ToString().Trim()));
        }

        /// <summary>
        /// 光电卡请求
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetUser(string content)
        {
            string fanhui = "";
            try
            {
                // Invalid Base64 throws FormatException, which is reported through the catch
                // block.
                string jiamiResult = Encoding.UTF8.GetString(Convert.FromBase64String(content));
                content = jiamiResult;
                Dictionary<string, object> _dic;
                string sql2 = "";
                string info = "";
                long sendSecond;
                DateTime dt;
                string userkey;
                string syncFlag;
                string url = "";
                string result = "";

                // The last ten characters are Unix seconds. For example, a 25-character decoded
                // text gives a 15-character payload in info and a ten-digit number here. Text
                // shorter than ten characters makes Substring throw.
                sendSecond = Convert.ToInt64(content.Substring(content.Length - 10));
                dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // The epoch is shifted to local time so it can be compared with DateTime.Now; the
                // request is rejected once that moment has passed.
                if (dt.AddSeconds(sendSecond) < DateTime.Now)
                {
                    return JsonTools.JavaObjectToJson(new { success = false, info = "该请求已超出有效时间" });
                }
                info = content.Substring(0, content.Length - 10);
                _dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(HttpHelper.GetHttp(url + info, false));
                // If msg is also missing, reading it throws, and the catch block returns that
                // exception's message instead.
                if (!_dic.ContainsKey("status") || _dic["status"].ToString() != "OK")
                {
                    return JsonTools.JavaObjectToJson(new { success = false, info = _dic["msg"].ToString() });
                }
                if (!_dic.ContainsKey("data") || _dic["data"] == null)
                {
                    return JsonTools.JavaObjectToJson(new { success = false, info = "未返回任何数据" + _dic["msg"].ToString() });
                }
                // Serializes data and parses it again to turn the nested value into its own
                // dictionary.
                _dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(JsonTools.JavaObjectToJson(_dic["data"]));
                userkey = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("光电卡KEY_ID", ""));
                syncFlag = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("光电卡是否同步", ""));
                sql2 = BuildUserSql(_dic);
                // The remote sync runs first. A reply without "true" returns early, so the local
                // statement is skipped.
                if (!string.IsNullOrEmpty(userkey) && syncFlag == "1")
                {
                    result = HttpHelper.PostWebRequest(userkey + "/api/ExecuteSql", "sql=" + HttpUtility.UrlEncode(sql2) + "", Encoding.UTF8, false, "application/x-www-form-urlencoded");
                    if (!result.Contains("true"))
                    {
                        return JsonTools.JavaObjectToJson(new { success = false, info = "同步失败：" + result });
                    }
                }
                // Runs with no parameters, because the SQL text carries all the values.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql2, new IDbDataParameter[0]);
                fanhui = JsonTools.JavaObjectToJson(new { success = true, msg = "成功", info = _dic["user_id"].ToString().Trim() });
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("光电卡Error", ex.ToString());
                // Every exception becomes a success=false result, so callers of GetUser receive
                // text rather than an exception.
                fanhui = JsonTools.JavaObjectToJson(new { success = false, info = ex.Message });
            }
            return fanhui;
        }

        /// <summary>
        /// Follows the same steps as GetUser, but returns only the trimmed user id and signals
        /// failures by throwing.
        /// </summary>
        public static string GetCardID(string content)
        {
            string res = "";
            try
            {
                string jiamiResult = Encoding.UTF8.GetString(Convert.FromBase64String(content));
                content = jiamiResult;
                Dictionary<string, object> _dic;
                string sql2 = "";
                string info = "";
                string result;
                long sendSecond;
                DateTime dt;
                string userkey;
                string syncFlag;
                string url = "";

                sendSecond = Convert.ToInt64(content.Substring(content.Length - 10));
                dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                if (dt.AddSeconds(sendSecond) < DateTime.Now)
                {
                    // Validation failures are thrown so the catch block logs them and passes them
                    // on to the caller.
                    throw new Exception("该请求已超出有效时间");
                }
                info = content.Substring(0, content.Length - 10);
                _dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(HttpHelper.GetHttp(url + info, false));
                if (!_dic.ContainsKey("status") || _dic["status"].ToString() != "OK")
                {
                    throw new Exception(_dic["msg"].ToString());
                }
                if (!_dic.ContainsKey("data") || _dic["data"] == null)
                {
                    throw new Exception("未返回任何数据" + _dic["msg"].ToString());
                }
                _dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(JsonTools.JavaObjectToJson(_dic["data"]));
                userkey = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("光电卡KEY_ID", ""));
                syncFlag = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("光电卡是否同步", ""));
                sql2 = BuildUserSql(_dic);
                if (!string.IsNullOrEmpty(userkey) && syncFlag == "1")
                {
                    result = HttpHelper.PostWebRequest(userkey + "/api/ExecuteSql", "sql=" + HttpUtility.UrlEncode(sql2) + "", Encoding.UTF8, false, "application/x-www-form-urlencoded");
                    if (!result.Contains("true"))
                    {
                        // Unlike the other failures, this returns JSON failure text, which the
                        // caller receives where a user id is expected.
                        return JsonTools.JavaObjectToJson(new { success = false, info = "同步失败：" + result });
                    }
                }
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql2, new IDbDataParameter[0]);
                res = _dic["user_id"].ToString().Trim();
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("光电卡Error", ex.ToString());
                // Rethrows after logging, so the caller sees every error except a sync failure.
                throw ex;
            }
            return res;
        }
    }
}
