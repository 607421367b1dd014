/*
 * Three POST endpoints read the raw request body as text, turn it into name/value pairs with
 * AndroidTools.GetPostBody, copy the keys they know into local strings and hand them on. The two
 * action-back endpoints map sf, sc, sid, userid, os, ip, mac and areaid onto the arguments of
 * PostProcess or PostProcessStr, and also forward the whole unparsed body. They differ only in
 * which handler they call, and in that the JSON variant replaces userid with the online user's
 * UserID when one is found. GetMonitoerData passes id, token and socket_sql to GetSocketData and
 * turns any exception into a W82NewRetMsg that carries a message instead of throwing.
 */
namespace Tiger.MiddleWare.Service
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Web;
    using Tiger.MiddleWare.Models;
    using System.ServiceModel.Dispatcher;
    using Tiger.NewHandler;
    using System.Web;
    using Tiger.Utility;
    using Tiger.MiddleWare.Business;
    using TigerData.Client.Model;
    using ZaldeRix;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Converters;
    using Communication.Core;
    using Tiger.MobileReport.ClientModels;
    /// <summary>
    /// 处理安卓请求
    /// </summary>
    public partial class ObmeNiaService
    {
        [OperationContract]
        [WebInvoke(Method = "POST",
               RequestFormat = WebMessageFormat.Json,
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Bare,UriTemplate = "TigerActionBackJson")]
        public string TigerActionBackJson(Stream stream)
        {
            string json = "";
            // Disposing the reader also closes the request stream, so the body is read exactly
            // once here and only the string is used afterwards.
            using (StreamReader read = new StreamReader(stream))
            {
                json = read.ReadToEnd();
            }
            NameValueCollection postBody = AndroidTools.GetPostBody(json);
            // Every field starts as an empty string, and each value is read only after its key is
            // checked, so a missing key reaches PostProcess as "" rather than null.
            string postWebMethod = "", postInterfaceControllerName = "", postSession = "", postAccount = "", postLocalIP = "", postPhone = "", postMAC = "", postSizeType = ""; ;
            string areaid = "";
            if (postBody.AllKeys.Contains("areaid"))
            {
                areaid = postBody["areaid"];
            }
            if (postBody.AllKeys.Contains("lang"))
            {
                postSizeType = postBody["lang"];
            }
            if (postBody.AllKeys.Contains("os"))
            {
                postPhone = postBody["os"];
            }
            if (postBody.AllKeys.Contains("mac"))
            {
                postMAC = postBody["mac"];
            }
            if (postBody.AllKeys.Contains("ip"))
            {
                postLocalIP = postBody["ip"];
            }
            if (postBody.AllKeys.Contains("userid"))
            {
                postAccount = postBody["userid"];

                // If the account is online, its UserID replaces the value sent. For example,
                // userid=abc with an online entry whose UserID is U01 yields customSign U01; an
                // account that is not online is forwarded unchanged.
                if (GlobalUtility.GetOnlineUser(postAccount) != null)
                {
                    postAccount = GlobalUtility.GetOnlineUser(postAccount).UserID;
                }

            }
            if (postBody.AllKeys.Contains("sc"))
            {
                postInterfaceControllerName = postBody["sc"];
            }
            if (postBody.AllKeys.Contains("sid"))
            {
                postSession = postBody["sid"];
            }
            if (postBody.AllKeys.Contains("sf"))
            {
                postWebMethod = postBody["sf"];
            }
            // sid goes in as asyncSign, userid as customSign and os as phone. The raw json text,
            // not the parsed collection, is passed as postBody, with logging on and no account
            // info.
            return PostProcess(postWebMethod, postInterfaceControllerName, asyncSign: postSession, customSign: postAccount, phone: postPhone, postBody: json,
                postWebClientIP: postLocalIP, postWebClientMAC: postMAC, log: true, accountInfo: null, areaId: areaid);

        }
        [OperationContract]
        [WebInvoke(Method = "POST",
               RequestFormat = WebMessageFormat.Json,
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "TigerActionBackStr")]
        public string TigerActionBackStr(Stream stream)
        {
            string json = "";
            using (StreamReader read = new StreamReader(stream))
            {
                json = read.ReadToEnd();
            }
            NameValueCollection postBody = AndroidTools.GetPostBody(json);
            string postWebMethod = "", postInterfaceControllerName = "", postSession = "", postAccount = "", postLocalIP = "", postPhone = "", postMAC = "", postSizeType = ""; ;
            string areaid = "";
            if (postBody.AllKeys.Contains("areaid"))
            {
                areaid = postBody["areaid"];
            }
            if (postBody.AllKeys.Contains("lang"))
            {
                postSizeType = postBody["lang"];
            }
            if (postBody.AllKeys.Contains("os"))
            {
                postPhone = postBody["os"];
            }
            if (postBody.AllKeys.Contains("mac"))
            {
                postMAC = postBody["mac"];
            }
            if (postBody.AllKeys.Contains("ip"))
            {
                postLocalIP = postBody["ip"];
            }
            if (postBody.AllKeys.Contains("userid"))
            {
                // Unlike TigerActionBackJson, userid is forwarded exactly as sent, with no
                // online-user lookup.
                postAccount = postBody["userid"];
            }
            if (postBody.AllKeys.Contains("sc"))
            {
                postInterfaceControllerName = postBody["sc"];
            }
            if (postBody.AllKeys.Contains("sid"))
            {
                postSession = postBody["sid"];
            }
            if (postBody.AllKeys.Contains("sf"))
            {
                postWebMethod = postBody["sf"];
            }
            // This uses the same argument mapping as TigerActionBackJson but routes the request to
            // PostProcessStr.
            return PostProcessStr(postWebMethod, postInterfaceControllerName, asyncSign: postSession, customSign: postAccount, phone: postPhone, postBody: json,
                postWebClientIP: postLocalIP, postWebClientMAC: postMAC, log: true, accountInfo: null, areaId: areaid);

        }
        
        [OperationContract]
        [WebInvoke(Method = "POST",
               RequestFormat = WebMessageFormat.Json,
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "GetMonitoerData")]
        public W82NewRetMsg GetMonitoerData(Stream stream)
        {
            string json = "";
            // The read, the parse and the GetSocketData call all sit inside the try, so a failure
            // at any step is logged and returned as a message rather than thrown to the caller.
            try
            {
                // An entry is written through the error logger on every call.
                GlobalUtility._G.P_LocalLogError("进入监测接口");
                using (StreamReader read = new StreamReader(stream))
                {
                    json = read.ReadToEnd();

                }

                NameValueCollection postBody = AndroidTools.GetPostBody(json);
                // Keys that are absent are passed to GetSocketData as empty strings.
                string postSessionID = "", postToken = "", postSQL = "";

                if (postBody.AllKeys.Contains("id"))
                {
                    postSessionID = postBody["id"];
                }

                if (postBody.AllKeys.Contains("token"))
                {
                    postToken = postBody["token"];
                }

                if (postBody.AllKeys.Contains("socket_sql"))
                {
                    postSQL = postBody["socket_sql"];
                }

                var result = GetSocketData(postSQL, postToken, postSessionID);
                return result;

            }
            catch(Exception e)
            {
                GlobalUtility._G.P_LocalLogError("GetMonitoerData", e.ToString());
                // The response carries only the exception message after the fixed prefix; the full
                // exception text goes to the log.
                return new W82NewRetMsg() { Message = "监听数据接口异常" + e.Message };
            }
        }

    }
}
