/*
 * Sends SMS messages through an HTTP gateway whose address and credentials come from the shared
 * SendSmsHelper.smsSender settings. Both public methods, one for immediate and one for scheduled
 * sending, call the private object-typed SendMessage. That method builds a query string, hands it
 * to the URL-only SendMessage overload to make the request, and then reads the reply. A reply
 * containing "<State>" counts as failure; otherwise the reply is parsed as XML, and its text is
 * matched by hash against known gateway status strings, each mapped to a Chinese message in msg.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL;

namespace Tiger.MiddleWare.Service.Sms.JXT
{
    public class JXTSmsHelper
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="mobileNo">向某个手机号发送</param>
        /// <param name="sendData">发送信息内容</param>
        /// <param name="data">发送日期（yyyyMMdd）</param>
        /// <param name="time">发送时间（HHmmss）</param>
        /// <param name="isTiming">是否定时</param>
        /// <param name="msg">错误信息</param>
        /// <returns>成功返回：true，失败返回：false，错误信息在msg返回</returns>
        private static bool SendMessage(object mobileNo, object sendData,object data,object time,bool isTiming, ref string msg)
        {
            bool result = true;

            // Only the account is checked before the request. The password and mobileNo are used
            // with no null check, and sendData and mobileNo are converted with ToString outside
            // the try block, so a null among them throws to the caller instead of landing in msg.
            if (string.IsNullOrEmpty(SendSmsHelper.smsSender.SenderAccount))
            {
                msg = "短信帐号未配置!";
                return false;
            }

            string formUrl = SendSmsHelper.smsSender.ServiceUrl;
            // All parameters travel in the URL query string. Only the content is URL-encoded, as
            // UTF-8, and in immediate mode sendDate is sent empty.
            string formData = "action=send&account=" + SendSmsHelper.smsSender.SenderAccount.Trim() + "&password=" + SendSmsHelper.smsSender.SenderPassWord.Trim() + "&mobile=" + mobileNo.ToString().Trim()
                + "&content=" + System.Web.HttpUtility.UrlEncode(sendData.ToString().Trim(), System.Text.Encoding.GetEncoding("utf-8"))
                + "&sendDate=";
            if (isTiming)
            {
                // Scheduled mode rebuilds the whole string, appending the date (yyyyMMdd) and time
                // (HHmmss) as given, with no encoding or format check.
                formData = "action=send&account=" + SendSmsHelper.smsSender.SenderAccount.Trim() + "&password=" + SendSmsHelper.smsSender.SenderPassWord.Trim() + "&mobile=" + mobileNo.ToString().Trim()
                + "&sendDate=" + data + "&sendTime=" + time
                + "&content=" + System.Web.HttpUtility.UrlEncode(sendData.ToString().Trim(), System.Text.Encoding.GetEncoding("utf-8"));
            }

            try
            {
                // msg first holds the raw reply. If the request failed, it holds the exception
                // text instead, which is not XML, so LoadXml below throws and the catch block
                // reports failure.
                msg = SendMessage(formUrl + "?" + formData);
                // When "<State>" appears, msg keeps the raw reply as its error text.
                if (msg.IndexOf("<State>") != -1)
                {
                    result = false;
                }
                else
                {
                    XmlDocument mXmlDoc = new XmlDocument();
                    // A null resolver stops LoadXml from fetching external DTDs or entities that
                    // the reply refers to.
                    mXmlDoc.XmlResolver = null;
                    mXmlDoc.LoadXml(msg);
                    // InnerText of the whole document joins all its text nodes, so the reply is
                    // expected to carry one status value.
                    string state = mXmlDoc.InnerText;
                    // The status is compared only by its 32-bit hash from ComputeStringHash, so
                    // each case constant must equal the hash of one gateway status string. Any
                    // state not listed falls to default.
                    switch (ComputeStringHash(state))
                    {
                        case 3418657760:
                            msg = "短信信息验证失败!";
                            result = false;
                            break;

                        case 3619989188:
                            msg = "帐号为空，添加帐号ID!";
                            result = false;
                            break;

                        case 3586433950:
                            msg = "账户为空，添加账户!";
                            result = false;
                            break;

                        case 3653544426:
                            msg = "密码为空，添加密码!";
                            result = false;
                            break;

                        case 3620136283:
                            msg = "手机号码为空，添加手机号!";
                            result = false;
                            break;

                        case 3603211569:
                            msg = "短信内容为空，添加短信内容!";
                            result = false;
                            break;

                        case 3569656331:
                            msg = "帐户余额不足!";
                            result = false;
                            break;

                        case 3653691521:
                            msg = "账户已被冻结!";
                            result = false;
                            break;

                        case 3670322045:
                            msg = "等待的评审验证时间不足!";
                            result = false;
                            break;

                        case 3636766807:
                            msg = "评审已结束!";
                            result = false;
                            break;

                        case 3636913902:
                            msg = "评审已经验证通过!";
                            result = false;
                            break;

                        case 3435435379:
                            msg = "无效的IP地址!";
                            result = false;
                            break;
                            default:
                            // An unlisted state counts as success only if the raw reply contains
                            // "Success", and msg still holds that raw reply.
                            result = msg.IndexOf("Success") != -1;
                            break;
                    } 
                }
            }
            catch (Exception e)
            {
                // Failures in building the request, parsing the XML or reading the reply are all
                // logged to the database and returned as a false result with the exception message
                // in msg.
                GlobalHelper._Global.WriterErrorLogToDataBase("Error_SendMessage", "发送短信发生错误：" + e.Message);
                msg = e.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="mobileNo">向某个手机号发送</param>
        /// <param name="sendData">发送信息内容</param>
        /// <param name="msg">错误信息</param>
        /// <returns>成功返回：true，失败返回：false，错误信息在msg返回</returns>
        public static bool SendMessage(string mobileNo, string sendData, ref string msg)
        {
            // Immediate send, so the date and time passed as null are never read.
            return SendMessage(mobileNo, sendData, null, null, false, ref msg);
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="mobileNo">向某个手机号发送</param>
        /// <param name="sendData">发送信息内容</param>
        /// <param name="data">发送日期（yyyyMMdd）</param>
        /// <param name="time">发送时间（HHmmss）</param>
        /// <param name="msg">错误信息</param>
        /// <returns>成功返回：true，失败返回：false，错误信息在msg返回</returns>
        public static bool SendMessageOfDate(string mobileNo, string sendData, string data, string time, ref string msg)
        {
            return SendMessage(mobileNo, sendData, data, time, true, ref msg);
        }

        /// <summary>
        /// FNV-1a 32-bit hash: start from the offset basis, XOR in each UTF-16 char, then multiply
        /// by the prime, wrapping modulo 2^32 under default unchecked arithmetic. Null or empty
        /// input returns 2166136261 unchanged.
        /// </summary>
        private static uint ComputeStringHash(string text)
        {
            uint hash = 2166136261u;
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    hash = (text[i] ^ hash) * 16777619u;
                }
            }
            return hash;
        }

        #region 网络请求
        /// <summary>
        /// Sends a POST to the full URL with no request body, a fresh cookie container and no
        /// keep-alive, and returns the reply text. Any exception is returned as its ToString text
        /// rather than thrown, so a caller can tell an error from a reply only by its content.
        /// </summary>
        static private string SendMessage(string formUrl)
        {
            try
            {
                CookieContainer cookies = new CookieContainer();
                HttpWebRequest request = WebRequest.Create(formUrl) as HttpWebRequest;
                request.Method = "POST";
                request.KeepAlive = false;
                request.AllowAutoRedirect = true;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0)";
                request.CookieContainer = cookies;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                StreamReader sr = new StreamReader(response.GetResponseStream());
                string result = sr.ReadToEnd();
                response.Close();
                sr.Close();

                return result;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        #endregion

    }
}
