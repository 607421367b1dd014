/*
 * Exposes JSON web endpoints: a GET probe, a POST that reloads one payment provider's
 * configuration chosen by a "Code" form field, and a POST state check. Both POST handlers read the
 * raw request body, URL-decode it as a whole, split it into key/value pairs with urlPathParse and
 * pick out "Code". Exceptions in those handlers are logged and turned into an empty message. The
 * service is hosted as one instance that takes concurrent calls, so its instance fields are shared
 * by every request.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Configuration;
using System.Data.SqlClient;
using Tiger.Utility;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using ZaldeRix;

namespace Tiger.MiddleWare.Service
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [ServiceThrottling(2000, 2000, 2000)]
    [SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.SoapAction)]
    public partial class ObmeNiaService : IObmeNia
    {
        private List<string> notPermitRequest;
        static string connectionString;
        ObmeNia.Service.ClientService appService;
        private Dictionary<string, DateTime> _omcRegisterInfos;
        private static object obj_lock;
        #region 检查状态


        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "OpenState", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public bool OpenState()
        {
            // Returns true with no checks, so any answer only shows that the host received and
            // dispatched the GET.
            return true;
          
        }
        /// <summary>
        ///  修改支付参数
        /// </summary>
     
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "EditPayParameter", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string EditPayParameter(Stream stream)
        {
            string Code;
            string message = "";
            try
            {
                StreamReader sr = new StreamReader(stream);
                // Decoding the whole body before parsing means urlPathParse works on plain text,
                // not on percent-encoded pairs.
                var parameters = HttpUtility.UrlDecode(sr.ReadToEnd());
                sr.Close();
                Code = Utility.UtilityHelper.urlPathParse(parameters)["Code"];
                // A Code outside the four cases matches no branch, so the method returns the
                // initial empty message.
                switch (Code)
                {
                    case "alipay":
                        // LoadData writes any error text into message; on success that text is
                        // cleared, so for example Code=alipay with a good load returns "", while a
                        // failed load returns LoadData's text.
                        if (Tiger.MiddleWare.Service.BLL.Alipay.Config.LoadData(ref message))
                        {
                            message = "";
                        }
                        break;
                    case "leshua":
                        if (Tiger.MiddleWare.Service.BLL.LeShua.Config.LoadData(ref message))
                        {
                            message = "";
                        }
                        break;
                    case "fuyou":
                        if (Tiger.MiddleWare.Service.BLL.FuYou.Config.LoadData(ref message))
                        {
                            message = "";
                        }
                        break;
                    case "weixin":
                        if (Tiger.MiddleWare.Service.BLL.lib.WxPayConfig.LoadData(ref message))
                        {
                            message = "";
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("Error", "EditPayParameter: " + ex.ToString());
                // The exception is only logged, so the caller gets the same empty string as a
                // successful reload and must check the log to tell them apart.
                message = "";
            }
            // The message goes back as a plain string, while CheckState passes its result through
            // JsonSerializer first.
            return message;
        }
        /// <summary>
        /// 检查检查检查
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CheckState", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string CheckState(Stream stream)
        {
            string message = "";

            try
            {
                StreamReader sr = new StreamReader(stream);
                var parameters = HttpUtility.UrlDecode(sr.ReadToEnd());
                sr.Close();
                var customerCode = Utility.UtilityHelper.urlPathParse(parameters)["Code"];
                // The parsed Code is not used when building the reply, so any body that parses
                // gives an empty message.
                message = "";
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("Error", "CheckState: " + ex.ToString());
                message = "";
            }
            // Both the normal path and the catch path serialize the same empty message.
            return Utility.UtilityHelper.JsonSerializer(message);
        }
        #endregion
    }
}
