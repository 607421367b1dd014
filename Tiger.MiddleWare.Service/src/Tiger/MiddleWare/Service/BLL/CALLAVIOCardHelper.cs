/*
 * Wraps three remote member-balance operations against one endpoint path: a balance query, a
 * consume and a consume cancellation. Each public method builds a string dictionary of request
 * fields, signs it with CreateSign, posts it as JSON and reshapes the reply into a JSON string.
 * The operator id and key are read once in the static constructor and shared by every call. If
 * either is empty, CreateSign returns an empty signature and the caller returns failure JSON
 * without posting. Any exception is logged to the database and turned into failure JSON.
 */
using ZaldeRix;
using Tiger.MiddleWare.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Tiger.MiddleWare.Service.BLL
{
    internal class CALLAVIOCardHelper
    {
        /// <summary>
        /// Typed object and cast to string where used, so a non-string option value makes the
        /// request builders throw InvalidCastException, which their catch blocks report.
        /// </summary>
        private static object _operid;
        private static object _key;
        static CALLAVIOCardHelper()
        {
            // A static constructor runs once per process, so option changes made after first use
            // are not picked up.
            _operid = GlobalHelper._Global.GetSysOptionValue("CALLAVIOCardOperid", "");
            _key = GlobalHelper._Global.GetSysOptionValue("CALLAVIOCardKey", "");
        }
        /// <summary>
        /// Sends QUERY_ASSETS. The reply's success field must equal "success" ignoring case, and
        /// its message must hold a non-null result. Then that message object is returned with
        /// success=true added; any other reply is returned as the raw response text.
        /// </summary>
        public static string GetVipInfo(object userid)
        {
            string message = string.Empty;
            string sign = null;
            string result = string.Empty;
            Dictionary<string, object> rec = null;
            try
            {
                Dictionary<string, string> reqDict = new Dictionary<string, string>();
                reqDict.Add("operid", (string)_operid);
                // Fresh GUIDs in "N" format (32 hex digits, no hyphens) make the nonce and serno
                // unique per call.
                reqDict.Add("nonce", Guid.NewGuid().ToString("N"));
                reqDict.Add("method", "QUERY_ASSETS");
                // A null userid is stored as null and signed as "userid=" because interpolating
                // null yields an empty string.
                reqDict.Add("userid", (string)userid);
                reqDict.Add("serno", Guid.NewGuid().ToString("N"));
                message = string.Empty;
                // The signature is computed before the "sign" entry is added, so it is never part
                // of its own input.
                sign = CreateSign(reqDict, out message);
                if (string.IsNullOrEmpty(sign))
                {
                    return ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = message });
                }
                reqDict.Add("sign", sign);
                string url = "api/InfoCALLAVIO";
                result = ZaldeRix.HttpHelper.PostWebRequest(url, ZaldeRix.JsonTools.JavaObjectToJson(reqDict), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "application/json");
                rec = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, object>>(result);
                if (rec.ContainsKey("success"))
                {
                    string ret = rec["success"].ToString().ToLower();
                    if (ret.Equals("success", StringComparison.OrdinalIgnoreCase) && rec.ContainsKey("message") && rec["message"] != null)
                    {
                        // Round-tripping through JSON turns whatever object the deserializer
                        // produced for message into a dictionary.
                        Dictionary<string, object> e = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, object>>(ZaldeRix.JsonTools.JavaObjectToJson(rec["message"]));
                        if (e.ContainsKey("result") && e["result"] != null)
                        {
                            // Dictionary.Add throws if the message already carries a "success"
                            // key; the catch block then returns failure JSON.
                            e.Add("success", true);
                            result = ZaldeRix.JsonTools.JavaObjectToJson(e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Create_Refund", "VIP余额查询错误！" + ex.ToString());
                result = ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = "VIP余额查询错误！" + ex.Message });
            }
            return result;
        }
        /// <summary>
        /// Sends CONSUME_JINE with the paid amount, the source amount and the sheet number, all of
        /// which must be strings. A matching success reply is replaced by a fixed success message;
        /// otherwise the raw reply is returned.
        /// </summary>
        public static string VipPay(object sheet_no,object userid, object source_amount, object pay_amount)
        {
            string result = string.Empty;
            string message = string.Empty;
            string sign = null;
            Dictionary<string, object> rec = null;
            try
            {
                Dictionary<string, string> reqDict = new Dictionary<string, string>();
                reqDict.Add("amount", (string)pay_amount);
                reqDict.Add("operid", (string)_operid);
                reqDict.Add("inv_sheetno", (string)sheet_no);
                reqDict.Add("consume_jine", (string)source_amount);
                reqDict.Add("nonce", Guid.NewGuid().ToString("N"));
                reqDict.Add("method", "CONSUME_JINE");
                reqDict.Add("userid", (string)userid);
                reqDict.Add("serno", Guid.NewGuid().ToString("N"));
                message = string.Empty;
                sign = CreateSign(reqDict, out message);
                if (string.IsNullOrEmpty(sign))
                {
                    return ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = message });
                }
                reqDict.Add("sign", sign);
                string url = "api/InfoCALLAVIO";
                result = ZaldeRix.HttpHelper.PostWebRequest(url, ZaldeRix.JsonTools.JavaObjectToJson(reqDict), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "application/json");
                rec = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, object>>(result);
                if (rec.ContainsKey("success"))
                {
                    string ret = rec["success"].ToString().ToLower();
                    if (ret.Equals("success", StringComparison.OrdinalIgnoreCase))
                    {
                        result = ZaldeRix.JsonTools.JavaObjectToJson(new { success = true, message = "VIP充值成功" });
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Create_Refund", "VIP余额充值错误！" + ex.ToString());
                result = ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = "VIP余额充值错误！" + ex.Message });
            }
            return result;
        }
        /// <summary>
        /// Sends QX_CONSUME to cancel a consume for a sheet number and amount, with the same reply
        /// handling as VipPay.
        /// </summary>
        public static string Refund(object sheet_no, object userid, object amount)
        {
            string result = string.Empty;
            string message = string.Empty;
            string sign = null;
            Dictionary<string, object> rec = null;
            try
            {
                Dictionary<string, string> reqDict = new Dictionary<string, string>();
                reqDict.Add("amount", (string)amount);
                reqDict.Add("operid", (string)_operid);
                reqDict.Add("inv_sheetno", (string)sheet_no);
                reqDict.Add("nonce", Guid.NewGuid().ToString("N"));
                reqDict.Add("method", "QX_CONSUME");
                reqDict.Add("userid", (string)userid);
                reqDict.Add("serno", Guid.NewGuid().ToString("N"));
                message = string.Empty;
                sign = CreateSign(reqDict, out message);
                if (string.IsNullOrEmpty(sign))
                {
                    return ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = message });
                }
                reqDict.Add("sign", sign);
                string url = "api/InfoCALLAVIO";
                result = ZaldeRix.HttpHelper.PostWebRequest(url, ZaldeRix.JsonTools.JavaObjectToJson(reqDict), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "application/json");
                rec = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, object>>(result);
                if (rec.ContainsKey("success"))
                {
                    string ret = rec["success"].ToString().ToLower();
                    if (ret.Equals("success",StringComparison.OrdinalIgnoreCase))
                    {
                        result = ZaldeRix.JsonTools.JavaObjectToJson(new { success = true, message = "VIP余额撤销成功" });
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Create_Refund", "VIP余额撤销错误！" + ex.ToString());
                result = ZaldeRix.JsonTools.JavaObjectToJson(new { success = false, message = "VIP余额撤销错误！" + ex.Message });
            }
            return result;
        }
        /// <summary>
        /// Returns an uppercase MD5 hex digest, or an empty string with message set when the
        /// operator id or key is missing.
        /// </summary>
        private static string CreateSign(Dictionary<string, string> pairDict, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrEmpty(_operid as string) || string.IsNullOrEmpty(_key as string))
            {
                message = "poseid或者接口密钥校验Key未配置！";
                return string.Empty;
            }
            // Keys are sorted before joining. For the query this gives
            // "method=QUERY_ASSETS&nonce=…&operid=…&serno=…&userid=…", since method < nonce <
            // operid < serno < userid.
            var sortedPairDict = pairDict.OrderBy(o => o.Key);
            List<string> listKV = new List<string>();
            foreach (KeyValuePair<string, string> kv in sortedPairDict)
            {
                listKV.Add($"{kv.Key}={kv.Value}");
            }
            // The key goes last, after the sorted fields, and is never sent in the request body
            // itself.
            listKV.Add($"key={_key}");
            // BitConverter yields pairs like "A1-B2-…"; removing hyphens leaves 32 hex characters
            // for the 16-byte hash.
            return BitConverter.ToString(
                (new MD5CryptoServiceProvider()).ComputeHash(Encoding.GetEncoding("UTF-8").GetBytes(string.Join("&", listKV.ToArray())))
                ).Replace("-", "").ToUpper();
        }
    }
}
