/*
 * Sends text messages through one of several gateways, picked by a sender record read from the
 * t_sms_sender table, and reads or adds those records. The static constructor calls
 * GetSendSmsTerrace once, so the shared smsSender is filled before SendSms first reads it. Calling
 * GetSendSmsTerrace again replaces it with a fresh record. SendSms checks the middleware
 * registration, then the stored account and password, and then dispatches on the gateway enum. The
 * product type switches each query and the insert to the extend_code '2' rows or the
 * t_sms_sender_xw table, and database errors are caught and logged, not thrown.
 */
using System;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.Sms.JXT;
using Tiger.MiddleWare.Service.Sms.KLT;
using Tiger.Utility;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 短信工具，方便切换广信通或者捷信通
    /// </summary>
    public class SendSmsHelper
    {
        /// <summary>
        /// 获取发送短信通道
        /// </summary>
        public static SmsSender smsSender;

        /// <summary>
        /// Runs once before the class is first used, and the bool from the load is ignored, so a
        /// failed load leaves smsSender filled only as far as the read got, with the failure only
        /// logged.
        /// </summary>
        static SendSmsHelper()
        {
            GetSendSmsTerrace();
        }

        /// <summary>
        /// 发送一条短信
        /// 不同通道可能需要不同的处理
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <param name="sms"></param>
        /// <returns></returns>
        public static W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms)
        {
            var result = new W82RetMsg();
            // Registration is checked first. On failure, the message written by
            // ApplyUsersMiddleWare is returned as it is and no gateway is contacted.
            result.State = CheckRegister.ApplyUsersMiddleWare(branchNo, terminalNo, ref result.Msg);
            if (!result.State)
            {
                return result;
            }
            // Both stored credentials must be non-empty whatever the gateway is; otherwise the
            // send fails with an empty message.
            if (string.IsNullOrEmpty(smsSender.SenderPassWord) || string.IsNullOrEmpty(smsSender.SenderAccount))
            {
                result.State = false;
                result.Msg = "";
                return result;
            }
            switch (smsSender.SmsTerrace)
            {
                case SmsTerrace.短信广通:
                default:
                    // No sender for this gateway here: the send fails rather than report success.
                    result.State = false;
                    result.Msg = "";
                    break;
                case SmsTerrace.短信捷通:
                    // The bool from this sender becomes State, and its out parameter overwrites
                    // Msg.
                    result.State = new Sms.QF.QFSms2Service().SendMessage(mobileNo, sms, "", out result.Msg);
                    break;
                case SmsTerrace.短信通联:
                    // The gateway's result replaces both State and Msg.
                    var smsHelper = new Sms.KLT.KLTShortMessageHelper();
                    result.State = smsHelper.SendMessage(mobileNo, sms, out result.Msg);
                    break;
                case SmsTerrace.聚信通:
                    var smsHelper1 = new JXTSmsHelper();
                    // ServiceUrl is set by the load only when the row carries a service_url
                    // column; when it is empty, this gateway fails with an empty message.
                    if (string.IsNullOrEmpty(smsSender.ServiceUrl))
                    {
                        result.State = false;
                        result.Msg = "";
                    }
                    else
                    {
                        // Msg is passed by ref, so the message left by the registration check
                        // stays unless this call writes a new one.
                        result.State = JXTSmsHelper.SendMessage(mobileNo, sms, ref result.Msg);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// 更新短信消息ID
        /// </summary>
        /// <returns></returns>
        public static bool UpdateSmsMsgID(int newMsgID)
        {
            return false;
        }

        /// <summary>
        /// 获得发送短信的可选机构
        /// </summary>
        /// <returns></returns>
        public static bool GetSendSmsTerrace()
        {
            try
            {
                // Without the product switch, the row with an empty extend_code is chosen. Only
                // four columns are selected, so service_url and is_send_voice_message are not set
                // by this load.
                var sql = string.Format("select sms_terrace,sender_account,sender_password,extend_code from t_sms_sender where extend_code=''", new object[0]);
                // A new object replaces the shared one before any read, so a reload never mixes in
                // values from the previous record.
                smsSender = new SmsSender();
                if (GlobalHelper._Global._MiddleWareArgs.Product.ProductType == ProductType.小微无卡版)
                {
                    sql = string.Format("select sms_terrace,sender_account,sender_password,extend_code from t_sms_sender where extend_code='2'", new object[0]);
                }
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    IDataReader smsReader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, sql);
                    // Each column is one setting, named by its column. Names not listed are
                    // ignored, and a later row overwrites an earlier one.
                    while (smsReader.Read())
                    for (int i = 0; i < smsReader.FieldCount; i++)
                    {
                        string str = smsReader.GetName(i);
                        if (str == "sms_terrace")
                        {
                            // The stored text must be an SmsTerrace member name or number.
                            // Otherwise Enum.Parse throws, the catch ends the load, and the fields
                            // read so far are kept.
                            smsSender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), smsReader.GetString(i));
                            continue;
                        }
                        if (str == "sender_account")
                        {
                            smsSender.SenderAccount = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "sender_password")
                        {
                            smsSender.SenderPassWord = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "extend_code")
                        {
                            smsSender.ExtendCode = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "service_url")
                        {
                            smsSender.ServiceUrl = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "is_send_voice_message")
                        {
                            // Only the trimmed text "1" counts as true: " 1 " is true, while "0",
                            // "yes" and "" are false.
                            smsSender.IsSendVoiceMessage = smsReader.GetString(i).Trim() == "1";
                        }
                    }
                    // The reader is closed before the using block disposes the connection it reads
                    // from.
                    smsReader.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // All three database methods log under the same key, so entries cannot be told
                // apart by key alone.
                GlobalHelper._Global.WriterErrorLogToDataBase("FrmSmsManager_Query", string.Concat("出错===" + ex.ToString()));
                return false;
            }
        }


        /// <summary>
        /// 新增短信通道
        /// </summary>
        /// <returns></returns>
        public static W82RetMsg InsertSmsTerraceInfo(SmsSender sender)
        {
            var result = new W82RetMsg();
            // The statement is built as text. String values go inside single quotes after
            // EscapeSql, and the voice flag is written unquoted as 1 or 0.
            var sql = "insert into t_sms_sender(sms_terrace,sender_account,sender_password,extend_code,service_url,is_send_voice_message)values(";
            // The gateway is written by member name, which is the form Enum.Parse reads back on
            // load.
            sql = string.Concat(sql, string.Format("'{0}'", sender.SmsTerrace.ToString()));
            sql = sql + string.Format(",'{0}'", EscapeSql(sender.SenderAccount));
            sql = string.Concat(sql, string.Format(",'{0}'", EscapeSql(sender.SenderPassWord)));
            // A null or empty extend code or URL is stored as the empty literal ''.
            sql = string.Concat(sql, string.Format(",'{0}'", (string.IsNullOrEmpty(sender.ExtendCode) ? "" : EscapeSql(sender.ExtendCode))));
            sql = string.Concat(sql, string.Format(",'{0}'", (string.IsNullOrEmpty(sender.ServiceUrl) ? "" : EscapeSql(sender.ServiceUrl))));
            sql = sql + string.Format(",{0})", (sender.IsSendVoiceMessage ? 1 : 0));
            //针对捷微版本处理
            if (GlobalHelper._Global._MiddleWareArgs.Product.ProductType == ProductType.小微无卡版)
            {
                // Plain text replacement over the whole statement renames the table and two
                // columns; for example, extend_code becomes xw_extend_code.
                sql = sql.Replace("t_sms_sender", "t_sms_sender_xw");
                sql = sql.Replace("extend_code", "xw_extend_code");
                sql = sql.Replace("service_url", "xw_service_url");
            }
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // State and the success message are set only when execution does not throw. On
                    // an exception, the result is returned as it was constructed, and the error is
                    // only logged.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql, new IDbDataParameter[0]);
                    result.State = true;
                    result.Msg = "添加成功";
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("FrmSmsManager_Query", "出错===" + ex.ToString());
            }
            return result;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so that it stays part of the quoted value; for example,
            // it's becomes it''s. Null passes through, and string.Format writes it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询短信发送通道详细信息
        /// </summary>
        /// <returns></returns>
        public static bool GetSmsTerraceInfo(ref SmsSender sender)
        {
            try
            {
                // Unlike GetSendSmsTerrace, the default filter here is msg_pool=''. The 小微无卡版
                // filter is the same extend_code '2' query.
                var sql = "select sms_terrace,sender_account,sender_password,extend_code from t_sms_sender where msg_pool=''";
                if (GlobalHelper._Global._MiddleWareArgs.Product.ProductType == ProductType.小微无卡版)
                {
                    sql = string.Format("select sms_terrace,sender_account,sender_password,extend_code from t_sms_sender where extend_code='2'", new object[0]);
                }
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    IDataReader smsReader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, sql);
                    // Fields of the caller's object are only overwritten, never cleared, so with
                    // no rows it comes back unchanged and the method still returns true.
                    while (smsReader.Read())
                    for (int i = 0; i < smsReader.FieldCount; i++)
                    {
                        string str = smsReader.GetName(i);
                        if (str == "sms_terrace")
                        {
                            sender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), smsReader.GetString(i));
                            continue;
                        }
                        if (str == "sender_account")
                        {
                            sender.SenderAccount = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "sender_password")
                        {
                            sender.SenderPassWord = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "extend_code")
                        {
                            sender.ExtendCode = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "service_url")
                        {
                            sender.ServiceUrl = smsReader.GetString(i);
                            continue;
                        }
                        if (str == "is_send_voice_message")
                        {
                            sender.IsSendVoiceMessage = smsReader.GetString(i).Trim() == "1";
                        }
                    }
                    smsReader.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Fields set before the exception stay in sender when false is returned.
                GlobalHelper._Global.WriterErrorLogToDataBase("FrmSmsManager_Query", string.Concat("出错===" + ex.ToString()));
                return false;
            }
        }
    }
}
