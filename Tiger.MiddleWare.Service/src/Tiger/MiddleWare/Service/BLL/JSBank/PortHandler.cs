/*
 * Dispatches a channel request by its type string: "BankPost" posts data1 to the bank URL through
 * HttpHelper and returns the raw reply, while "DataSign" signs data1 with SignHelper's loaded
 * certificate and returns a "sign=" pair. Every path returns a W82NewRetMsg instead of throwing.
 * Exceptions are logged through GlobalHelper, and the logger's return value becomes the Message.
 * The data2 to data5 parameters are not read.
 */
using System;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using System.Web;

namespace Tiger.MiddleWare.Service.BLL.JSBank
{
    /// <summary>
    /// 江苏银行 统一端口
    /// 中间件功能：接收通道数据/补签名/向银行发起POST，然后把返回报文返回通道
    /// </summary>
    public class PortHandler
    {
        public PortHandler()
        { }

        /// <summary>
        /// 服务
        /// </summary> 
        public static W82NewRetMsg JSBankPort(string type, string url, string data1, string data2, string data3
            , string data4,string data5, string encoding)
        {
            // objRetMsg is the value returned; objRetMsg1 holds the error result for the
            // unsupported-type and exception branches before it is copied into objRetMsg.
            W82NewRetMsg objRetMsg = new W82NewRetMsg();
            W82NewRetMsg objRetMsg1 = new W82NewRetMsg();
            try
            {
                // A null or empty encoding falls back to GBK, so Encoding.GetEncoding in PostUrl
                // and DataSign always receives a name.
                if (string.IsNullOrEmpty(encoding)) encoding = "gbk";
                // An empty payload is rejected before the type is checked, so the returned result
                // has only Message set.
                if (string.IsNullOrEmpty(data1))
                {
                    objRetMsg.Message = "参数串为空,链接中间件服务失败";
                }              
                else if (type == "BankPost") objRetMsg = PostUrl(url, data1 , encoding);
                else if (type == "DataSign") objRetMsg = DataSign(data1, encoding);
                else
                {
                    // The type match is an exact, case-sensitive comparison, so any other value,
                    // including null, ends up here.
                    objRetMsg1.Message = "调用的是交通银行的port接口\r\n当前service不支持此类调用";
                    objRetMsg = objRetMsg1;
                }
            }
            catch (Exception ex)
            {
                // The message returned to the caller is whatever the database logger returns for
                // this exception.
                objRetMsg1.Message = GlobalHelper._Global.WriterErrorLogToDataBase("QRY_INTERFACE_URL", "port层抛出异常:\r\n" + ex.ToString());
                objRetMsg = objRetMsg1;
            }
            return objRetMsg;
        }

        /// <summary>
        /// post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static W82NewRetMsg PostUrl(object url, object data, object encoding)
        {
            W82NewRetMsg rtnmsg = new W82NewRetMsg();
            try
            {
                // HttpHelper fills res by ref with the bank's reply, and the HttpsTls setting from
                // the middleware arguments is passed along with the call.
                string res = "";
                HttpHelper.PostWebRequestJSBank((string)url, (string)data, Encoding.GetEncoding((string)encoding),
                    ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                rtnmsg = new W82NewRetMsg();
                // State is true whenever the POST returns without throwing; the reply text goes
                // back unchecked in RetValue.
                rtnmsg.State = true;
                rtnmsg.RetValue = res;
                rtnmsg.Message = "通道端无返回值,请联系通道处理";
            }
            catch (Exception ex)
            {
                rtnmsg = new W82NewRetMsg();
                rtnmsg.Message = GlobalHelper._Global.WriterErrorLogToDataBase("QRY_INTERFACE_URL", "port层抛出异常:\r\n" + ex.ToString());
            }
            return rtnmsg;
        }

        /// <summary>
        /// 进行补签名
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static W82NewRetMsg DataSign(object data, object encoding)
        {
            W82NewRetMsg retparam = new W82NewRetMsg();
            W82NewRetMsg rtnmsg = new W82NewRetMsg();
            try
            {
                string msg = "";
                string resSign = "";
                // SignHelper.sign returns false and sets msg when no certificate is loaded or when
                // signing throws. On success the Base64 signature gets a "sign=" prefix, so Base64
                // "abc=" comes back as "sign=abc=".
                if (SignHelper.sign((string)data, Encoding.GetEncoding((string)encoding), ref resSign, ref msg))
                {
                    rtnmsg = new W82NewRetMsg();
                    rtnmsg.State = true;
                    rtnmsg.RetValue = "sign=" + resSign;
                    rtnmsg.Message = "参数中签名证书未配置";
                }
                else
                {
                    // On a failed signature, the reason from SignHelper becomes the only content
                    // of the result.
                    retparam = new W82NewRetMsg();
                    retparam.Message = msg;
                    rtnmsg = retparam;
                }
            }
            catch (Exception ex)
            {
                retparam = new W82NewRetMsg();
                retparam.Message = GlobalHelper._Global.WriterErrorLogToDataBase("QRY_INTERFACE_URL", "port层抛出异常:\r\n" + ex.ToString());
                rtnmsg = retparam;
            }
            return rtnmsg;
        }
    }
}
