/*
 * Sends text and voice SMS through an HTTP gateway that takes XML fragments, and queries send
 * status from it. Each send checks for a sender account, takes a static lock, reads the next
 * message ID from SmsMsgID.txt in the application base directory, and builds a body holding the
 * account and an MD5 hex of the password. It posts that body with PostHttp and maps the trimmed
 * reply to a message. Only an "OK" reply writes the ID back to the file. The two query overloads
 * post a search request and load each returned message element into a DataTable.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Net;
using System.IO;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.Sms.QF
{
    /// <summary>
    /// 千方发短信接口
    /// </summary>
    class QFSms2Service
    {
        /// <summary>
        /// 消息ID的读取、发送与写回一次只由一条短信进行，同时发送的短信取到不同的ID
        /// </summary>
        private static readonly object msgIdLock = new object();

        #region 发短信

        /// <summary>
        /// 发短信接口
        /// </summary>
        /// <param name="mobile">接受短信的手机号码</param>
        /// <param name="data">短信内容</param>
        /// <param name="dateTime">定时发送时间</param>
        /// <param name="msg">返回信息</param>
        /// <returns>是否发送成功</returns>
        public bool SendMessage(string mobile, string data, string dateTime, out string msg)
        {
            // Records whether Monitor.Enter actually took the lock, so the finally block releases
            // only a lock this call holds.
            bool msgIdLocked = false;
            try
            {
                int msgId = 0;
                bool sendState = true;
                StringBuilder SendXml = new StringBuilder();
                // Checked before the lock is taken, so this early return never needs a release;
                // SendMessage and SendVoiceMessage both map an empty account to the same failure
                // message.
                if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
                {
                    msg = "系统发送短信总账户不能为空，请通知系统管理员设置.";
                    return false;
                }
                // The lock covers the ID read, the HTTP post and the write-back. Concurrent sends
                // therefore run one at a time, and each send reads the ID the previous successful
                // send left in the file.
                System.Threading.Monitor.Enter(msgIdLock, ref msgIdLocked);
                // If the file does not exist, ReadMsgID creates it and leaves msgId at 0.
                // Otherwise msgId becomes the stored value plus one, for example "id=41" gives 42.
                // A malformed file throws here, and the catch below turns that into a failed send.
                ReadMsgID(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, ref msgId);
                // The password is sent only as the 32-character uppercase hex MD5 that
                // EncryptTomd5 returns.
                SendXml.AppendFormat("<account>{0}</account><password>{1}</password>",
                   Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, EncryptTomd5(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord));
                // A null or empty dateTime produces an empty sendtime element. Any other value is
                // XML-escaped and passed through as the gateway gets it, with no date parsing
                // here.
                SendXml.AppendFormat("<sendtime>{0}</sendtime>", string.IsNullOrEmpty(dateTime) ? "" : System.Security.SecurityElement.Escape(dateTime));
                SendXml.AppendFormat("<msg_type>3</msg_type>");
                SendXml.AppendFormat("<mobile>{0}</mobile>", System.Security.SecurityElement.Escape(mobile));
                // Splits any "]]>" in the content across two CDATA sections so the text cannot end
                // the section early. For example, "a]]>b" becomes "<![CDATA[a]]]]><![CDATA[>b]]>",
                // which an XML reader joins back into "a]]>b". A null data writes an empty
                // section.
                SendXml.AppendFormat("<content><![CDATA[{0}]]></content>", data == null ? null : data.Replace("]]>", "]]]]><![CDATA[>"));
                SendXml.AppendFormat("<msg_id>{0}</msg_id>", msgId);
                SendXml.Append("<phone_type>smphone</phone_type>");
                SendXml.Append("<extcode></extcode>");
                // Throws on any network failure; the catch below turns that into a false return
                // whose message includes the exception text.
                string r = PostHttp(SendXml.ToString(), "http://sdk.api.smschinese.net/SendSms.ashx");
                // The reply is compared as a whole trimmed string, not parsed as XML. Any text
                // other than the five known codes falls through to the generic failure.
                string reStatus = r.Trim();
                if ("OK" == reStatus)
                {
                    sendState = true;
                    msg = "发送成功.";
                    // The ID is written back only on success. After a failed send, the next call
                    // reads the same stored value and reuses the same ID. Write logs its own
                    // errors and does not throw, so this call still returns true.
                    Write(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, msgId);
                }
                else if ("E_UN" == reStatus)
                {
                    sendState = false;
                    msg = "账户名不能为空.";
                }
                else if ("E_PSW" == reStatus)
                {
                    sendState = false;
                    msg = "密码不正确.";
                }
                else if ("M_NULL" == reStatus)
                {
                    sendState = false;
                    msg = "手机号码不能为空.";
                }
                else if ("N_BALANCE" == reStatus)
                {
                    sendState = false;
                    msg = "账户余额不足";
                }
                else
                {
                    sendState = false;
                    msg = "发送异常.";
                }
                return sendState;
            }
            catch (Exception err)
            {
                // Also catches the FormatException or IndexOutOfRangeException that ReadMsgID can
                // raise on an unreadable ID line.
                msg = "发送短信异常." + err.ToString();
                return false;
            }
            finally
            {
                // The release also runs after the early returns inside the try once the lock has
                // been taken, so no path leaves msgIdLock held.
                if (msgIdLocked)
                {
                    System.Threading.Monitor.Exit(msgIdLock);
                }
            }
        }

        /// <summary>
        /// 发语音短信接口
        /// </summary>
        /// <param name="mobile">接受语音短信的手机号码</param>
        /// <param name="data">语音短信内容</param>
        /// <param name="msg">返回信息</param>
        /// <returns>是否发送成功</returns>
        public bool SendVoiceMessage(string mobile, string data, out string msg)
        {
            bool msgIdLocked = false;
            try
            {
                int msgId = 0;
                bool sendState = true;
                StringBuilder SendXml = new StringBuilder();
                if (string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount))
                {
                    msg = "系统发送短信总账户不能为空，请通知系统管理员设置.";
                    return false;
                }
                // Uses the same lock and ID file as SendMessage, so text and voice sends draw from
                // one shared message ID sequence.
                System.Threading.Monitor.Enter(msgIdLock, ref msgIdLocked);
                ReadMsgID(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, ref msgId);
                SendXml.AppendFormat("<account>{0}</account><password>{1}</password>", Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, EncryptTomd5(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord));
                SendXml.Append("<msg_type >0</msg_type>");
                SendXml.Append("<phone_type>smphone</phone_type>");
                SendXml.Append("<sendtime></sendtime>");
                SendXml.Append("<extcode></extcode>");
                SendXml.Append("<action>sendvoice</action>");
                SendXml.Append("<voice_type>1</voice_type>");
                SendXml.Append("<play_times>1</play_times>");
                // Unlike SendMessage, the voice text is entity-escaped instead of wrapped in
                // CDATA. No scheduled time is accepted, so sendtime is always empty.
                SendXml.AppendFormat("<text>{0}</text>", System.Security.SecurityElement.Escape(data));
                SendXml.Append("<submit>xml</submit>");
                SendXml.AppendFormat("<mobile>{0}</mobile>", System.Security.SecurityElement.Escape(mobile));
                SendXml.AppendFormat("<msg_id>{0}</msg_id>", msgId);
                string rData = PostHttp(SendXml.ToString(), "http://sdk.api.smschinese.net/SendSms.ashx");
                string resp = rData.Trim();
                if ("OK" == resp)
                {
                    sendState = true;
                    msg = "发送成功.";
                    // The same write-back and reply-code mapping as SendMessage apply, so the two
                    // methods must be changed together.
                    Write(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, msgId);
                }
                else if ("E_UN" == resp)
                {
                    sendState = false;
                    msg = "账户名不能为空.";
                }
                else if ("E_PSW" == resp)
                {
                    sendState = false;
                    msg = "密码不正确.";
                }
                else if ("M_NULL" == resp)
                {
                    sendState = false;
                    msg = "手机号码不能为空.";
                }
                else if ("N_BALANCE" == resp)
                {
                    sendState = false;
                    msg = "账户余额不足";
                }
                else
                {
                    sendState = false;
                    msg = "发送异常.";
                }
                return sendState;
            }
            catch (Exception err)
            {
                msg = "发送短信异常." + err.ToString();
                return false;
            }
            finally
            {
                if (msgIdLocked)
                {
                    System.Threading.Monitor.Exit(msgIdLock);
                }
            }
        }
        #endregion

        #region 其它
        /// <summary>
        /// 获取短信发送的消息ID
        /// </summary>
        public void ReadMsgID(string account, ref int msgId)
        {
            // The account parameter is not used in the path. All accounts share one ID file next
            // to the application binaries.
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "\\SmsMsgID.txt";
            FileStream fs;
            StreamReader sr;
            string text;
            string[] vals;
            // A new file leaves the caller's msgId unchanged. Both send methods start from 0, so
            // the first ID sent is 0 and the next one is 1.
            if (!File.Exists(fileName))
            {
                fs = File.Create(fileName);
                fs.Close();
                return;
            }
            fs = new FileStream(fileName, FileMode.Open);
            sr = new StreamReader(fs);
            text = sr.ReadLine();
            while (null != text)
            {
                // Each line is read as key=value. A line with no '=' and key "id" has no vals[1]
                // and throws at the parse below.
                vals = text.Split('=');
                if ("id" == vals[0].Trim())
                {
                    // If several "id" lines appear, the last one wins. A non-integer value throws
                    // FormatException to the caller.
                    msgId = int.Parse(vals[1]) + 1;
                }
                text = sr.ReadLine();
                // Reading stops at the first empty line, so any lines after a blank line are
                // ignored.
                if ("" == text)
                {
                    break;
                }
            }
            sr.Close();
            sr.Dispose();
            fs.Close();
            fs.Dispose();
        }
        /// <summary>
        /// 将短信发送的消息ID写入指定的文件
        /// </summary>
        public void Write(string account, int msgId)
        {
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "\\SmsMsgID.txt";
            try
            {
                // Creates the file if it is missing, so Write does not depend on ReadMsgID having
                // run first.
                if (!File.Exists(fileName))
                {
                    File.Create(fileName).Close();
                }
                // FileMode.Open starts writing at offset 0 without truncating the file, so the new
                // "id=" line replaces bytes at the start of the file.
                FileStream fs = new FileStream(fileName, FileMode.Open);
                StreamWriter sw = new StreamWriter(fs);
                // This writes the exact "id=N" format that ReadMsgID parses.
                sw.WriteLine("id=" + msgId);
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();

            }
            catch (Exception e)
            {
                // Errors are logged to the database and swallowed, so a failed write-back never
                // changes the send result.
                GlobalHelper._Global.WriterErrorLogToDataBase("QFSmsService", e.ToString());
            }
        }
        /// <summary>
        /// 把一个字符串加密为md5
        /// </summary>
        private string EncryptTomd5(string strPassword)
        {
            // ASCIIEncoding turns every non-ASCII character into '?', so such passwords hash as if
            // those characters were '?'. A null password throws ArgumentNullException.
            ASCIIEncoding ascii = new ASCIIEncoding();
            string s = "";
            byte[] b = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(ascii.GetBytes(strPassword));
            for (int id = 0; id < b.Length; id++)
            {
                byte value = b[id];
                // Pads single-digit bytes so each byte yields exactly two uppercase hex digits.
                // For example, 0x0A gives "0A" and 0xAB gives "AB", which makes 32 characters for
                // the 16-byte MD5.
                if (value < 16)
                {
                    s = s + "0" + value.ToString("X");
                }
                else
                {
                    s = s + "" + value.ToString("X");
                }
            }
            return s;
        }

        /// <summary>
        /// 把文件转为base64字符串
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <returns>base64字符串</returns>
        private string FormatToBase64(string FilePath)
        {
            string base64Str = string.Empty;
            FileStream fs = new FileStream(FilePath, FileMode.Open);
            try
            {
                // The whole file is loaded into one buffer sized from the stream length, then
                // converted to Base64 in one step.
                byte[] bt = new byte[fs.Length];
                fs.Read(bt, 0, (int)fs.Length);
                //convert the byte[] to Base64 String
                base64Str = Convert.ToBase64String(bt);
                fs.Close();
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
            return base64Str;
        }
        #endregion

        #region 查询短信接口
        /// <summary>
        /// 获取短信发送状态接口
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <returns>短信发送状态</returns>
        private DataTable GetSendSmsState(DateTime startDate, DateTime endDate, int pageSize, int pageIndex)
        {
            DataTable dt;
            StringBuilder sendXml = new StringBuilder();
            sendXml.AppendFormat("<account>{0}</account><password>{1}</password>", Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, EncryptTomd5(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord));
            // The DateTime values are formatted with the current culture's default ToString, so
            // the date text sent depends on the server's culture settings.
            sendXml.AppendFormat("<startdate>{0}</startdate>", startDate);
            sendXml.AppendFormat("<enddate>{0}</enddate>", endDate);
            sendXml.AppendFormat("<pagesize>{0}</pagesize>", pageSize);
            sendXml.AppendFormat("<pageindex>{0}</pageindex>", pageIndex);
            sendXml.Append("<action>searchmsg</action>");
            string resdata = PostHttp(sendXml.ToString(), "http://sdk.api.smschinese.net/SendSms.ashx");
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities named in
            // the reply.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(resdata);
            // Each root/message element becomes one row. A reply with no messages gives an empty
            // table that still has the three columns, and a non-XML reply makes LoadXml throw to
            // the caller.
            XmlNodeList xmlNodes = xmlDoc.SelectNodes("root/message");
            dt = new DataTable("SendSmsDetail");
            dt.Columns.Add("istatus", typeof(string));
            dt.Columns.Add("mobile", typeof(string));
            dt.Columns.Add("sendTime", typeof(string));
            foreach (XmlNode xmlNode in xmlNodes)
            {
                DataRow dr = dt.NewRow();
                // A message element without a status, mobile or sendtime child makes
                // SelectSingleNode return null, and the read of InnerText then throws.
                dr["istatus"] = xmlNode.SelectSingleNode("status").InnerText;
                dr["mobile"] = xmlNode.SelectSingleNode("mobile").InnerText;
                dr["sendTime"] = xmlNode.SelectSingleNode("sendtime").InnerText;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 获取短信发送状态接口
        /// </summary>
        /// <param name="startSearchId">开始消息ID</param>
        /// <param name="endSearchId">结束消息ID</param>
        /// <returns>短信发送状态</returns>
        private DataTable GetSendSmsState(int startSearchId, int endSearchId)
        {
            DataTable dt;
            StringBuilder sendXml = new StringBuilder();
            sendXml.AppendFormat("<account>{0}</account><password>{1}</password>", Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderAccount, EncryptTomd5(Tiger.MiddleWare.Service.BLL.SendSmsHelper.smsSender.SenderPassWord));
            sendXml.Append("<msg_type>3</msg_type>");
            // The ID range is sent as two consecutive msg_id elements, start first and end second.
            sendXml.AppendFormat("<msg_id>{0}</msg_id>", startSearchId);
            sendXml.AppendFormat("<msg_id>{0}</msg_id>", endSearchId);
            sendXml.Append("<search_type>2</search_type>");
            sendXml.Append("<action>searchmsg</action>");
            string resdata = PostHttp(sendXml.ToString(), "http://sdk.api.smschinese.net/SendSms.ashx");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(resdata);
            XmlNodeList xmlNodes = xmlDoc.SelectNodes("root/message");
            dt = new DataTable("SendSmsDetail");
            dt.Columns.Add("istatus", typeof(string));
            dt.Columns.Add("mobile", typeof(string));
            dt.Columns.Add("sendTime", typeof(string));
            foreach (XmlNode xmlNode in xmlNodes)
            {
                DataRow dr = dt.NewRow();
                dr["istatus"] = xmlNode.SelectSingleNode("status").InnerText;
                dr["mobile"] = xmlNode.SelectSingleNode("mobile").InnerText;
                dr["sendTime"] = xmlNode.SelectSingleNode("sendtime").InnerText;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region 其它服务
        /// <summary>
        /// XmlHTTP请求
        /// </summary>
        /// <param name="postContent">请求内容</param>
        /// <param name="url">请求地址</param>
        /// <returns>返回内容</returns>
        private string PostHttp(string postContent, string url)
        {
            try
            {
                string result = string.Empty;
                // The request body is encoded as GBK, while the reply below is decoded as UTF-8.
                Encoding encoding = Encoding.GetEncoding("GBK");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                // The body is the raw XML fragment, sent as-is without form encoding.
                request.ContentType = " application/x-www-form-urlencoded; charset=GBK";
                // The timeout is in milliseconds: 1,000,000 ms is about 16.7 minutes. During that
                // wait the caller's msgIdLock stays held, blocking other sends.
                request.Timeout = 1000000;
                byte[] buffer = encoding.GetBytes(postContent);
                // The length is taken from the encoded bytes, not the string, because GBK uses two
                // bytes for each Chinese character.
                request.ContentLength = buffer.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();
                WebResponse response = request.GetResponse();
                Stream stream = response.GetResponseStream();
                // The response is always decoded as UTF-8, whatever charset the gateway declares.
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8 ))
                {
                    result = reader.ReadToEnd();
                    reader.Close();
                }
                stream.Close();
                response.Close();
                return result;
            }
            catch (Exception e)
            {
                // Every failure, including timeouts and HTTP error statuses raised as
                // WebException, reaches the caller as an exception. The send methods catch it, but
                // the query methods let it through.
                throw e;
            }
        }
        #endregion
    }
}
