/*
 * Sends SMS messages and checks account status against an HTTP gateway, building GET query strings
 * from the shared sender settings in SendSmsHelper.smsSender. Both public send methods go through
 * one private builder. It appends the account, an MD5 hex digest of the password, the mobile
 * number and the GB2312-encoded text, passes the URL to a private GET helper, and maps the reply
 * code to a Chinese message. The three account checks reuse the same GET helper and judge the
 * reply by its first three characters. A text file under the Upload folder holds an ID=n line,
 * which a successful send writes.
 */
using System;
using System.Text;
using System.Web;
using System.ServiceModel;      //这个是做WCF
using System.Net;
using System.IO;
using Tiger.MiddleWare.Business;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.Sms.KLT
{
    /// <summary>
    /// 馨路通 实现短信发送接口
    /// </summary>
    public class KLTShortMessageHelper
    {
        /// <summary>
        /// 使用指定手机短信服务商，发送一个短信信息
        /// </summary>
        /// <param name="mobileNo">手机号</param>
        ///  <param name="sendData">手机模板</param>
        /// <param name="msg">反馈提示信息</param>
        /// <returns>是否发送成功</returns> 
        public bool SendMessage(string mobileNo, string sendData, out string msg)
        {
            // Immediate send: date and time are null and isTiming is false, so no sendtime
            // parameter is added.
            return SendMessage(mobileNo, sendData, null, null, false, out msg);
        }
        /// <summary>
        /// 使用指定手机短信服务商，定时发送一个短信信息
        /// </summary>
        /// <param name="mobileNo">手机号码</param>
        /// <param name="sendData">要发送的短信内容</param>
        /// <param name="data">发送日期</param>
        /// <param name="time">具体发送时间</param>
        /// <param name="msg">反馈提示信息</param>
        /// <returns></returns>
        public bool SendMessageOfDate(string mobileNo, string sendData, string data, string time, out string msg)
        {
            // Scheduled send: isTiming true makes the builder join the date and time with one
            // space as the sendtime value.
            return SendMessage(mobileNo, sendData, data, time, true, out msg);
        }
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <param name="sendData"></param>
        /// <param name="data"></param>
        /// <param name="time"></param>
        /// <param name="isTiming"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SendMessage(string mobileNo, string sendData, string data, string time, bool isTiming, out string msg)
        {
            int msgId = 0;
            bool status = false;
            string strRe = string.Empty;
            string msgg = string.Empty;
            // A null or empty account stops here before any request is made; the password and URL
            // are not checked first.
            if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
            {
                msg = "确认失败，请先提交信息！";
                return status;
            }
            // A configured ServiceUrl loses its trailing slashes so the fixed path joins with
            // exactly one slash, e.g. a base ending in "/" plus "/SendSmsInterface.do?" still
            // gives a single slash. With no ServiceUrl configured, the built-in gateway base is
            // used.
            string formUrl = (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.ServiceUrl) ? "http://smsgateway.example:8080" : Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.ServiceUrl.TrimEnd('/')) + "/SendSmsInterface.do?";
            formUrl += "username=" + Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount.Trim();
            // The password is sent as the 32-character lowercase MD5 hex digest from MD5_Encrypt,
            // not as the plain text.
            formUrl += "&passwd=" + MD5_Encrypt(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord.Trim(), 32);
            formUrl += "&mobile=" + mobileNo.Trim();
            // msgid carries the local value, 0 at this point, and the same value is what Write
            // records after a successful send.
            formUrl += "&msgid=" + msgId;
            if (isTiming)
            {
                // For timed sends the content and sendtime values are appended as they are,
                // without URL encoding, and the encoded msg parameter still follows.
                formUrl += "&content=" + sendData;
                formUrl += "&sendtime=" + data + " " + time;
            }
            // The text is trimmed and URL-encoded from its GB2312 bytes, so each Chinese character
            // becomes two %XX escapes.
            formUrl += "&msg=" + HttpUtility.UrlEncode(sendData.Trim(), System.Text.Encoding.GetEncoding("gb2312"));
            // msg first holds the raw gateway reply, or the exception text if the request threw.
            msg = SendMessage(formUrl);//发送短信
            msgg = msg;
            // Replies are compared exactly, so a reply with surrounding whitespace matches none of
            // the codes below; only "1" counts as success.
            if (msgg == "1")
            {
                status = true;
                msg = "发送成功！";
                // After a successful send, the msgId that went out is recorded in the ID file.
                Write(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, msgId);
            }
            else if (msgg == "-11001")
            {
                msg = "用户名或密码错误！";
            }
            else if (msgg == "-13001" || msgg == "-11002")
            {
                msg = "参数错误！";
            }
            else if (msgg == "-14011")
            {
                msg = "敏感字符串！";
            }
            else if (msgg == "-11006")
            {
                msg = "余额不足！";
            }
            else if (msgg == "-13014")
            {
                msg = "通道故障，请联系管理员！";
            }
            else if (msgg == "-14010")
            {
                msg = "数据包大小超出限制！";
            }
            else if (msgg == "-14014")
            {
                msg = "提交超频！";
            }
            else if (msgg == "-12001")
            {
                msg = "用户无权限！";
            }
            // Any reply not listed above leaves msg holding the raw reply or exception text, and
            // false is returned.
            return status;
        }

        /// <summary>
        /// 发送短信HTTP GET
        /// </summary>
        /// <param name="formUrl">请求URL</param>
        /// <returns>HTML</returns>
        private string SendMessage(string formUrl)
        {
            string strResponse = "";
            // Any exception from creating the request, the network or reading is caught and its
            // ToString text is returned in place of a body, so callers only see it as an
            // unrecognised reply.
            try
            {
                // 设置HttpWebRequest
                CookieContainer container = new CookieContainer();
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(formUrl);
                httpRequest.Method = "GET";
                // KeepAlive false closes the connection after each call.
                httpRequest.KeepAlive = false;
                httpRequest.AllowAutoRedirect = true;
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; zh-CN; rv:1.9.2.3) Gecko/20100401 Firefox/3.6.3";
                // A new cookie container per call means no cookies carry over between requests.
                httpRequest.CookieContainer = container;
                // 接收返回内容
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // The reader is built without an explicit encoding, so StreamReader's default
                // UTF-8 decoding applies regardless of the response charset.
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                strResponse = streamReader.ReadToEnd();
                // The body has already been read fully into strResponse, so closing the response
                // before the reader loses nothing.
                httpResponse.Close();
                streamReader.Close();
                return strResponse;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        /// <summary>
        /// 获取短信平台发送短信的状态
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool GetSendSmsStatus(ref string msg)
        {
            bool status = false;
            string strRe = string.Empty;
            if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
            {
                msg = "确认失败，请先提交信息！";
                return status;
            }
            // The status check sends only the account and hashed password, and always uses the
            // built-in gateway base rather than any configured ServiceUrl.
            string formUrl = "http://smsgateway.example:8080/SendSmsInterface.do?username=" + Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount.Trim() + "&passwd=" + MD5_Encrypt(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord.Trim(), 32);
            msg = SendMessage(formUrl);
            // Only the first three characters of the trimmed reply decide the status. A reply
            // shorter than three characters is compared whole and returns false.
            strRe = msg.Trim().Length >= 3 ? msg.Trim().Substring(0, 3) : msg.Trim();
            if (strRe.Equals("111"))
            {
                status = true;
                // Only on success is msg replaced; otherwise it keeps the raw reply or exception
                // text.
                msg = "确认成功！";
            }
            return status;
        }

        /// <summary>
        /// 获取短信平台发送短信的状态
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool GetSendSms(ref string msg)
        {
            bool status = false;
            string strRe = string.Empty;
            if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
            {
                msg = "无法获取账户信息，请先输入平台认证的账号！";
                return status;
            }

            // Builds the same account-only request as GetSendSmsStatus, again on the built-in
            // gateway base.
            string formUrl = "http://smsgateway.example:8080/SendSmsInterface.do?username=" + Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount.Trim() + "&passwd=" + MD5_Encrypt(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord.Trim(), 32);
            msg = SendMessage(formUrl);
            // For example, a reply beginning "113" selects the not-opened message, while one
            // beginning "111" selects the normal message.
            strRe = msg.Trim().Length >= 3 ? msg.Trim().Substring(0, 3) : msg.Trim();

            if (strRe.Equals("111"))
            {
                status = true;
                msg = "账户正常";
            }
            else if (strRe.Equals("113"))
            {
                msg = "账户未开通短信服务！";
            }

            return status;
        }

        /// <summary>
        /// Runs the same account request. On success, msg keeps the raw reply because only the
        /// "112" case replaces it.
        /// </summary>
        public bool CheckAccountSend(ref string msg)
        {
            bool status = false;
            string strRe = string.Empty;
            if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
            {
                msg = "请先输入认证信息！";
                return status;
            }
            string formUrl = "http://smsgateway.example:8080/SendSmsInterface.do?username=" + Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount.Trim() + "&passwd=" + MD5_Encrypt(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord.Trim(), 32);
            msg = SendMessage(formUrl);
            // As above, only the first three characters of the trimmed reply are compared, and
            // shorter replies are compared whole.
            strRe = msg.Trim().Length >= 3 ? msg.Trim().Substring(0, 3) : msg.Trim();
            if (strRe.Equals("111"))
            {
                status = true;
            }
            else if (strRe.Equals("112"))
            {
                msg = "账号不存在，请确认账户正确！";
            }

            return status;
        }

        /// <summary> 
        /// MD5加密函数(下列加密方法输出固定长度32位或16位小写字符串)
        /// </summary> 
        /// <param name="str">要加密的文本字符</param> 
        /// <param name="code">输出长度，16或32</param> 
        /// <returns>加密后的文本</returns> 
        public static string MD5_Encrypt(string str, int code)
        {
            // FormsAuthentication returns uppercase hex, which ToLower turns into the 32-character
            // form. Any code other than 16 or 32 returns the input string unchanged.
            if (code == 16)
            {
                // The 16-character form is the middle of the 32-character digest, characters 8
                // through 23.
                return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5").ToLower().Substring(8, 16);
            }
            else if (code == 32)
            {
                return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5").ToLower();
            }
            else
                return str;
        }

        /// <summary>
        /// 读取MsgID
        /// </summary>
        /// <param name="account"></param>
        /// <param name="msgId"></param>
        public void ReadMsgID(string account, ref int msgId)
        {
            // The ID file lives under the application base directory.
            string fileUrl = AppDomain.CurrentDomain.BaseDirectory + "Upload//MsgID.txt";
            //判断文件是否存在，若果不存在则创建，存在则读取
            if (!File.Exists(fileUrl))
            {
                // A missing file is created empty and msgId is left as the caller passed it.
                File.Create(fileUrl).Close();
                return;
            }
            FileStream fileStream = new FileStream(fileUrl, FileMode.Open);
            StreamReader read = new StreamReader(fileStream);
            string strTxt;
            strTxt = read.ReadLine();
            // Each line is split on "=", and an ID line sets msgId to its value plus one, so a
            // file holding ID=5 yields 6. A later ID line overrides an earlier one, reading stops
            // at the first empty line, and int.Parse throws on a non-numeric value.
            while (strTxt != null)
            {
                string[] str;
                str = strTxt.Split('=');
                if (str[0].Trim() == "ID")
                {
                    msgId = int.Parse(str[1]) + 1;
                }
                strTxt = read.ReadLine();
                if (strTxt == "")
                {
                    break;
                }
            }
            read.Close();
            read.Dispose();
            fileStream.Close();
            fileStream.Dispose();
        }

        /// <summary>
        /// 将MsgID写入
        /// </summary>
        /// <param name="account"></param>
        /// <param name="msgId"></param>
        public void Write(string account, int msgId)
        {
            // Errors here are logged to the database under the label
            // KLTShortMessageHelper.ReadMsgID and are not rethrown, so a failed write does not
            // change the send result.
            string fileUrl = AppDomain.CurrentDomain.BaseDirectory + "Upload//MsgID.txt";
            try
            {
                if (!File.Exists(fileUrl))
                {
                    File.Create(fileUrl).Close();
                }
                // FileMode.Open writes from the start of the existing file over its bytes without
                // truncating it first.
                FileStream fileStream = new FileStream(fileUrl, FileMode.Open);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                // The "ID=" prefix is the form ReadMsgID looks for when it reads the file back.
                streamWriter.WriteLine("ID=" + msgId);
                streamWriter.Close();
                streamWriter.Dispose();
                fileStream.Close();
                fileStream.Dispose();
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("KLTShortMessageHelper.ReadMsgID", e.ToString());
            }

        }

    }//end method class
}
