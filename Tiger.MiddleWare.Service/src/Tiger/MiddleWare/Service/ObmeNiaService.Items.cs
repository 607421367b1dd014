/*
 * Three POST operations of one partial WCF service read a URL-encoded body, check the calling app
 * and user, and return item or price data. Each one parses the body into a NameValueCollection and
 * maps appCode to a SelfPosType. It then either tests phoneRandomID against
 * CheckSelfPosRegister.Serial or calls CheckSelfPosRegister.ApplyUsersMiddleWare. Only after that
 * does it query GetLocalItem, NewActionResult.GetItemReslut or PriceHandler.ReGetItemPrice. Every
 * reply, success or failure, is a JSON object serialized with Json.NET, turned into UTF-8 bytes
 * and sent as a Base64 string, so clients must decode both layers. Exceptions thrown inside the
 * try are logged and answered with success false rather than rethrown.
 */
namespace Tiger.MiddleWare.Service
{
    using Tiger.MiddleWare.Models;
    using Tiger.MiddleWare.Service.BLL;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Text;
    using System.Web;
    using ObmeNia.Service;
    using ZaldeRix;
    using Tiger.NewHandler;
    using Tiger.NewHandler.Handler;
    using Tiger.Utility;

    public partial class ObmeNiaService
    {
        /// <summary>
        /// Looks up one item by itemCode for a caller identified by appCode; unlike the two price
        /// operations, appCode is always required here, so a missing or unrecognized code gets the
        /// unknown-app reply.
        /// </summary>
        [WebInvoke(Method="POST", RequestFormat=WebMessageFormat.Json, ResponseFormat=WebMessageFormat.Json, BodyStyle=WebMessageBodyStyle.Bare, UriTemplate="ObmeNiaGetItem"), OperationContract]
        public string ObmeNiaGetItem(Stream stream)
        {
            NameValueCollection values;
            string appCode;
            string itemCode;
            string yLHCode;
            string mYLHCode;
            string applyCode;
            string checkCode;
            string checkPassword;
            string message;
            SelfPosType loginType;
            string result = "";
            try
            {
                // The body is read whole as text even though RequestFormat says Json; the content
                // is then treated as a query string, e.g. "appCode=BB01&itemCode=123".
                StreamReader reader = new StreamReader(stream);
                string input = reader.ReadToEnd();
                reader.Close();
                // ParseQueryString URL-decodes keys and values; a key absent from the body reads
                // back as null, which is why optional keys are tested through AllKeys first.
                values = HttpUtility.ParseQueryString(input);
                appCode = values["appCode"];
                itemCode = values["itemCode"];
                yLHCode = values["yLHCode"];
                mYLHCode = values["mYLHCode"];
                applyCode = "";
                if (Enumerable.Contains<string>(values.AllKeys, "applyCode"))
                {
                    applyCode = values["applyCode"].ToString();
                }
                // By default the credentials checked are yLHCode and mYLHCode; when userCode is
                // sent it replaces both, e.g. "yLHCode=A&mYLHCode=B&userCode=U" checks U as both
                // code and password.
                checkCode = yLHCode;
                checkPassword = mYLHCode;
                if (Enumerable.Contains<string>(values.AllKeys, "userCode"))
                {
                    checkCode = values["userCode"];
                    checkPassword = values["userCode"];
                }
                // The CORS header is added only after the body has been read, so an exception
                // while reading leaves the error reply without it.
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                // Only four exact, case-sensitive app codes are accepted; any other value, null
                // included, ends the call with the unknown-app reply.
                if (appCode == "BB0001")
                {
                    loginType = SelfPosType.iAppZhongBao;
                }
                else if (appCode == "BB01")
                {
                    loginType = SelfPosType.iAppBaiBao;
                }
                else if (appCode == "BB02")
                {
                    loginType = SelfPosType.iAppObdaVio;
                }
                else if (appCode == "BB03")
                {
                    loginType = SelfPosType.iAppOther;
                }
                else
                {
                    // Returns from inside the try, so this reply is encoded here and the final
                    // encoding at the end of the method is not reached.
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "不允许访问，未知的app标识" })));
                }
                // When phoneRandomID is present, ApplyUsersMiddleWare is not called; the request
                // is refused only if phoneRandomID is blank while CheckSelfPosRegister.Serial is
                // not.
                if (Enumerable.Contains<string>(values.AllKeys, "phoneRandomID"))
                {
                    if (values["phoneRandomID"].ToString().IsEmptyOrWhiteSpace() && !CheckSelfPosRegister.Serial.IsEmptyOrWhiteSpace())
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "连接网络时出错" })));
                    }
                }
                else
                {
                    // ApplyUsersMiddleWare reports the reason for a refusal through message, which
                    // is passed to the client unchanged.
                    message = "";
                    if (!CheckSelfPosRegister.ApplyUsersMiddleWare(loginType, checkCode, checkPassword, ref message))
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = message })));
                    }
                }
                // The lookup always uses yLHCode, not the userCode that may have been checked, and
                // passes an empty string as the third argument; the returned object is serialized
                // as is.
                result = JsonConvert.SerializeObject(GetLocalItem(yLHCode, itemCode, "", applyCode));
            }
            catch (Exception exception)
            {
                // Any exception from parsing, the checks or the lookup is logged with its full
                // text and replaced by a generic failure reply.
                LogHelper.WriteExceptionLog(GlobalHelper._Global, "编码检索价格位置", ("编码检索价格异常:" + exception.ToString()));
                result = JsonConvert.SerializeObject(new { success = false, msg = "系统异常" });
            }
            // Encoding to UTF-8 before Base64 keeps non-ASCII messages intact; for example the
            // JSON text "{}" goes out as "e30=".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// Prices an item by weighCode for a given applyCode, posCode, sourceCode and orderTime;
        /// the app and user check runs only when appCode is sent, otherwise the lookup proceeds
        /// directly.
        /// </summary>
        [WebInvoke(Method="POST", RequestFormat=WebMessageFormat.Json, ResponseFormat=WebMessageFormat.Json, BodyStyle=WebMessageBodyStyle.Bare, UriTemplate="ObmeNiaGetItemPrice"), OperationContract]
        public string ObmeNiaGetItemPrice(Stream stream)
        {
            NameValueCollection values;
            string weighCode;
            string orderTime;
            string yLHCode;
            string checkCode;
            string checkPassword;
            string message;
            string appCode;
            SelfPosType loginType;
            // These start as empty strings outside the try so the catch block can log them even if
            // parsing failed before they were assigned.
            string applyCode = "";
            string posCode = "";
            string sourceCode = "";
            string result = "";
            try
            {
                StreamReader reader = new StreamReader(stream);
                string input = reader.ReadToEnd();
                reader.Close();
                values = HttpUtility.ParseQueryString(input);
                applyCode = values["applyCode"];
                posCode = values["posCode"];
                weighCode = values["weighCode"];
                sourceCode = values["sourceCode"];
                orderTime = values["orderTime"];
                yLHCode = values["yLHCode"];
                // Here mYLHCode is read only as the default password; userCode, when present,
                // still overrides both code and password.
                checkCode = yLHCode;
                checkPassword = values["mYLHCode"];
                if (Enumerable.Contains<string>(values.AllKeys, "userCode"))
                {
                    checkCode = values["userCode"];
                    checkPassword = values["userCode"];
                }
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                // Without an appCode key, loginType is never set and neither phoneRandomID nor
                // ApplyUsersMiddleWare is consulted.
                if (Enumerable.Contains<string>(values.AllKeys, "appCode"))
                {
                    appCode = values["appCode"];
                    if (appCode == "BB0001")
                    {
                        loginType = SelfPosType.iAppZhongBao;
                    }
                    else if (appCode == "BB01")
                    {
                        loginType = SelfPosType.iAppBaiBao;
                    }
                    else if (appCode == "BB02")
                    {
                        loginType = SelfPosType.iAppObdaVio;
                    }
                    else if (appCode == "BB03")
                    {
                        loginType = SelfPosType.iAppOther;
                    }
                    else
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "不允许访问，未知的app标识" })));
                    }
                    if (Enumerable.Contains<string>(values.AllKeys, "phoneRandomID"))
                    {
                        if (values["phoneRandomID"].ToString().IsEmptyOrWhiteSpace() && !CheckSelfPosRegister.Serial.IsEmptyOrWhiteSpace())
                        {
                            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "连接网络时出错" })));
                        }
                    }
                    else
                    {
                        message = "";
                        if (!CheckSelfPosRegister.ApplyUsersMiddleWare(loginType, checkCode, checkPassword, ref message))
                        {
                            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = message })));
                        }
                    }
                }
                // Parameters are passed as read, so any key missing from the body arrives as null;
                // the result of GetItemReslut is serialized as is.
                result = JsonConvert.SerializeObject(NewActionResult.GetItemReslut(applyCode, posCode, weighCode, sourceCode, orderTime));
            }
            catch (Exception exception)
            {
                // Writes a separate log entry with sourceCode, applyCode and posCode, so the
                // failing request can be matched to the exception entry that follows.
                LogHelper.WriteExceptionLog(GlobalHelper._Global, "商品检索" + sourceCode + "/" + applyCode, "/" + posCode);
                LogHelper.WriteExceptionLog(GlobalHelper._Global, "编码检索价格位置", ("编码检索价格异常:" + exception.ToString()));
                result = JsonConvert.SerializeObject(new { success = false, msg = "系统异常" });
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// Repeats a price lookup from reloadBarCode for an applyCode and posCode, with the same
        /// optional app and user check as ObmeNiaGetItemPrice.
        /// </summary>
        [WebInvoke(Method="POST", RequestFormat=WebMessageFormat.Json, ResponseFormat=WebMessageFormat.Json, BodyStyle=WebMessageBodyStyle.Bare, UriTemplate="ObmeNiaReGetItemPrice"), OperationContract]
        public string ObmeNiaReGetItemPrice(Stream stream)
        {
            NameValueCollection values;
            string applyCode;
            string posCode;
            string reloadBarCode;
            string yLHCode;
            string checkCode;
            string checkPassword;
            object itemInfo;
            SelfPosType loginType;
            string appCode;
            string message;
            string result = "";
            try
            {
                StreamReader reader = new StreamReader(stream);
                string input = reader.ReadToEnd();
                reader.Close();
                values = HttpUtility.ParseQueryString(input);
                applyCode = values["applyCode"];
                posCode = values["posCode"];
                reloadBarCode = values["reloadBarCode"];
                yLHCode = values["yLHCode"];
                checkCode = yLHCode;
                checkPassword = values["mYLHCode"];
                if (Enumerable.Contains<string>(values.AllKeys, "userCode"))
                {
                    checkCode = values["userCode"];
                    checkPassword = values["userCode"];
                }
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                // itemInfo must be definitely assigned before it is passed by ref; whatever the
                // call leaves in it is returned only on success.
                itemInfo = null;
                if (Enumerable.Contains<string>(values.AllKeys, "appCode"))
                {
                    appCode = values["appCode"];
                    if (appCode == "BB0001")
                    {
                        loginType = SelfPosType.iAppZhongBao;
                    }
                    else if (appCode == "BB01")
                    {
                        loginType = SelfPosType.iAppBaiBao;
                    }
                    else if (appCode == "BB02")
                    {
                        loginType = SelfPosType.iAppObdaVio;
                    }
                    else if (appCode == "BB03")
                    {
                        loginType = SelfPosType.iAppOther;
                    }
                    else
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "不允许访问，未知的app标识" })));
                    }
                    if (Enumerable.Contains<string>(values.AllKeys, "phoneRandomID"))
                    {
                        if (values["phoneRandomID"].ToString().IsEmptyOrWhiteSpace() && !CheckSelfPosRegister.Serial.IsEmptyOrWhiteSpace())
                        {
                            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = "连接网络时出错" })));
                        }
                    }
                    else
                    {
                        message = "";
                        if (!CheckSelfPosRegister.ApplyUsersMiddleWare(loginType, checkCode, checkPassword, ref message))
                        {
                            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = false, msg = message })));
                        }
                    }
                }
                // The boolean result alone decides the reply: true wraps itemInfo with success
                // true, false sends the not-found message and drops whatever itemInfo holds.
                if (PriceHandler.ReGetItemPrice(reloadBarCode, applyCode, posCode, ref itemInfo))
                {
                    result = JsonConvert.SerializeObject(new { success = true, msg = "检索成功", itemInfo = itemInfo });
                }
                else
                {
                    result = JsonConvert.SerializeObject(new { success = false, msg = "未查询到商品信息" });
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteExceptionLog(GlobalHelper._Global, "编码检索价格位置", ("重新检索商品价格异常:" + exception.ToString()));
                result = JsonConvert.SerializeObject(new { success = false, msg = "系统异常" });
            }
            // As in the other operations, success and failure replies alike leave as Base64 of
            // UTF-8 JSON.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }
    }
}
