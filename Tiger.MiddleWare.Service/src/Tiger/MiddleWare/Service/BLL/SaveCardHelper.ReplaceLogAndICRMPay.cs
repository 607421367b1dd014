/*
 * Provides two static card-service operations that each return their outcome as a message object
 * rather than throwing. GetVipAccounReplaceLog runs a resource SQL template bounded by a start and
 * an end date and turns each row into a replacement-card log entry. The entries are wrapped in a
 * JSON reply. ICRMSavePay reads connection values from a config file and makes three form POSTs in
 * sequence. It gets an access token, checks that the member exists, then sends the payment. Each
 * step needs the token from the first call and stops the chain on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using System.Text;
using Newtonsoft.Json;
using Tiger.MiddleWare.Service;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 存储卡业务处理类
    /// </summary>
    public partial class SaveCardHelper
    {
        /// <summary>
        /// 旌鼎卡替换记录查询
        /// </summary>
        /// <returns>会员替换卡的备份数据</returns>
        private static string GetVipAccounReplaceLog(object startDate, object endDate)
        {

            // Declared outside the try so the read loop can close it.
            IDataReader dataReader = null;
            try
            {
                // The using block disposes the connection on every return path, including the
                // early empty-date return.
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();

                    #region SQL语句
                    string strsql = Properties.Resources.SqlStr_38;
                    // A null argument casts to null and is rejected here. A non-string argument
                    // makes the cast throw, which ends in the catch's not-found reply.
                    if (string.IsNullOrEmpty((string)startDate) || string.IsNullOrEmpty((string)endDate))
                    {
                        W82NewRetMsg modelErr = new W82NewRetMsg();
                        modelErr.State = false;
                        modelErr.Message = "开始日期和结束日期不能为空!";
                        return JsonTools.MiddleToPBCJson(modelErr);
                    }
                    // Doubling single quotes lets each date sit inside a quoted SQL literal. The
                    // template takes the start date as argument 0 and the end date as argument 1.
                    strsql = string.Format(strsql, ((string)startDate).Replace("'", "''"), ((string)endDate).Replace("'", "''"));
                    #endregion

                    // No parameter collection is passed because the dates are already formatted
                    // into the text.
                    dataReader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, strsql, null);
                    List<W82ReplaceCardLog> listCardLog = new List<W82ReplaceCardLog>();
                    W82ReplaceCardLog cardLog;
                    // Reads rows until Read returns false, then closes the reader before building
                    // the reply.
                    while (true)
                    {
                        if (dataReader.Read())
                        {
                            cardLog = new W82ReplaceCardLog();
                            // Column 2 (new card ID) is read without a null check, unlike columns
                            // 3 and 0. Both sides are trimmed of padding.
                            cardLog.new_card_ID = dataReader.GetString(2).Trim();
                            if (!dataReader.IsDBNull(3)) cardLog.old_card_ID = dataReader.GetString(3).Trim();
                            // Column 0 is the operation date, kept as eight digits. For example, 5
                            // March 2021 becomes "20210305".
                            if (!dataReader.IsDBNull(0)) cardLog.oper_date = dataReader.GetDateTime(0).ToString("yyyyMMdd");
                            listCardLog.Add(cardLog);
                            continue;
                        }
                        else
                        {
                            dataReader.Close();
                            break;
                        }

                    }

                    W82NewRetMsg modelRet = new W82NewRetMsg();
                    modelRet.State = true;
                    // The list is serialized first and stored as a string, so in the final JSON
                    // RetValue is a JSON-encoded string rather than a nested array.
                    modelRet.RetValue = JsonTools.MiddleToPBCJson(listCardLog);

                    return JsonTools.MiddleToPBCJson(modelRet);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether connection, SQL, cast or read, is logged and then reported
                // as no matching records.
                GlobalHelper._Global.WriterErrorLogToDataBase("GetVipAccounReplaceLog", "GetVipAccounReplaceLog:" + ex.ToString().Trim());
                W82NewRetMsg modelRet = new W82NewRetMsg();
                modelRet.State = false;
                modelRet.Message = "找不到符合条件的记录!";
                return JsonTools.MiddleToPBCJson(modelRet);
            }
        }



        /// <summary>
        /// 易会财缴费通知
        /// </summary>
        /// <param name="cardId">缴费卡号</param>
        /// <param name="payDate">缴费日期</param>
        /// <param name="voucherNo">缴费凭证号</param>
        /// <param name="cashierNo">营业部柜员操作号</param>
        /// <param name="payAmt">缴费金额</param>
        /// <param name="pwd">易会财密码</param>
        /// <returns></returns>
        public static W82RetMsg ICRMSavePay(string cardId, string payDate, string voucherNo, string cashierNo, decimal payAmt, string pwd)
        {
            string sysId = "YOUR_SYS_ID";
            string tokenId = "";
            string ts = "";
            string sign = "";
            W82RetMsg retModel = new W82RetMsg();

            try
            {
                string token = "null";
                // The config file is read line by line in a fixed order: token, sysId, tokenId,
                // ts, sign. Each line may carry its own label prefix.
                string dir = AppDomain.CurrentDomain.BaseDirectory + "\\Config\\YHC.txt";
                if (!System.IO.File.Exists(dir))
                {
                    retModel = new W82RetMsg() { State = false, Msg = "易会财配置文件不存在。" };
                    return retModel;
                }
                #region 获取文件
                {
                    // Opening with FileShare.ReadWrite lets the file be read while another process
                    // holds it open for writing.
                    System.IO.FileStream fs = new System.IO.FileStream(dir, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.Default);
                    token = sr.ReadLine();
                    if (!string.IsNullOrEmpty(token) && token.Contains("token:"))
                        token = token.Replace("token:", "");
                    // If the file has fewer lines, ReadLine returns null. A null value later
                    // concatenates into the POST data as an empty string.
                    sysId = sr.ReadLine();
                    if (!string.IsNullOrEmpty(sysId) && sysId.Contains("sysId:"))
                        sysId = sysId.Replace("sysId:", "");
                    tokenId = sr.ReadLine();
                    if (!string.IsNullOrEmpty(tokenId) && tokenId.Contains("tokenId:"))
                        tokenId = tokenId.Replace("tokenId:", "");
                    ts = sr.ReadLine();
                    if (!string.IsNullOrEmpty(ts) && ts.Contains("ts:"))
                        ts = ts.Replace("ts:", "");
                    sign = sr.ReadLine();
                    if (!string.IsNullOrEmpty(sign) && sign.Contains("sign:"))
                        sign = sign.Replace("sign:", "");
                    sr.Close();
                    sr.Dispose();
                    fs.Close();
                    fs.Dispose();
                } 
                #endregion

                #region 获取token
                // The signature is Base64(UTF-8(token + Base64(UTF-8(sysId)))). The plain token is
                // also sent alongside it.
                string postData = "actionName=crm.outer.getToken&token=" + token + "&signature=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(token + Convert.ToBase64String(Encoding.UTF8.GetBytes(sysId)))) + "&reqContent={}";
                string res = "";
                string msg = "";
                // The response body comes back through res. msg is passed by reference but not
                // inspected afterwards.
                HttpHelper.PostWebRequests("http://api-test2.icrmclub.cn/doorApi.action", postData, Encoding.UTF8, ref msg, ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                ICRMGetTokenResult icrm = JsonTools.JavaJsonToObject<ICRMGetTokenResult>(res);
                // "100600" is the only error code treated as success in each of the three calls.
                if (icrm.errorCode != "100600")
                {
                    retModel = new W82RetMsg() { State = false, Msg = "易会财缴费通知发生错误。" + icrm.errorMsg };
                    return retModel;
                }
                #endregion

                #region 查询会员
                // JsonConvert.ToString quotes and escapes cardId, and the whole JSON body is
                // URL-encoded. icrm.data.token from the token call serves as the access token here
                // and in the pay call.
                postData = "actionName=crm.outer.member.query&token=" + token + "&accessToken=" + icrm.data.token + "&tokenId=" + tokenId + "&reqContent=" + HttpUtility.UrlEncode("{\"cardId\":" + JsonConvert.ToString(cardId) + "}");
                res = "";
                HttpHelper.PostWebRequests("http://api-test2.icrmclub.cn/doorApi.action", postData, Encoding.UTF8, ref msg, ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                // This first checks the raw text for a numeric errorCode of 100600. Only then is
                // the body deserialized and compared as the string "100600".
                if (!res.Contains("\"errorCode\":100600"))
                {
                    retModel = new W82RetMsg() { State = false, Msg = "易会财缴费通知发生错误。" + res };
                    return retModel;
                }

                ICRMGetTokenResult member = JsonTools.JavaJsonToObject<ICRMGetTokenResult>(res);
                // Only the first entry of memberList is used later, for the balance.
                if (member.errorCode != "100600" || member.memberList == null || member.memberList.Count == 0)
                {
                    retModel = new W82RetMsg() { State = false, Msg = "易会财会员不存在。" };
                    return retModel;
                }
                #endregion

                #region 缴费通知
                // The password is sent as Base64 of its UTF-8 bytes. payAmt is written as a bare
                // JSON number, and sign and ts come unchanged from the config file.
                postData = "actionName=crm.outer.member.pay&token=" + token + "&accessToken=" + icrm.data.token + "&tokenId=" + tokenId + "&sign=" + sign + "&ts=" + ts + "&reqContent=" + HttpUtility.UrlEncode("{\"payDate\":" + JsonConvert.ToString(payDate) + ",\"cardId\":" + JsonConvert.ToString(cardId) + ",\"Pwd\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(pwd)) + "\",\"payAmt\":" + payAmt + ",\"voucherNo\":" + JsonConvert.ToString(voucherNo) + ",\"cashierNo\":" + JsonConvert.ToString(cashierNo) + "}");
                res = "";
                HttpHelper.PostWebRequests("http://api-test2.icrmclub.cn/doorApi.action", postData, Encoding.UTF8, ref msg, ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                // Success needs both the 100600 code and a BalanceAmount of at least 1 on the
                // parsed pay result.
                if (res.Contains("\"errorCode\":100600") && JsonTools.JavaJsonToObject<ICRMPayResult>(res).BalanceAmount() >= 1)
                {
                    // Msg carries the pre-payment member balance minus payAmt. For example, a
                    // balance of 50 with payAmt 20 gives "30".
                    retModel = new W82RetMsg() { State = true, Msg = (member.memberList[0].balance - payAmt).ToString() };
                }
                else
                {
                    retModel = new W82RetMsg() { State = false, Msg = "易会财缴费通知发生错误。" + res };
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including a null icrm or member from deserialization, is turned
                // into a failure message with the full exception text.
                retModel = new W82RetMsg() { State = false, Msg = "易会财缴费通知失败。" + ex.ToString() };
            }
            return retModel;
        }

    }
}
