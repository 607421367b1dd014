/*
 * Exposes the mobile-app and OMC HTTP endpoints of the partial WCF service class. Each endpoint
 * first calls TigerLog.WriteLogBegin on the shared TigerMobileApp.log, then hands off to a helper
 * and returns JSON text. The log upload and AppExecute read a raw JSON POST body through a
 * StreamReader and pick fields out of it dynamically. AppExecute sends two action names to
 * appService checks and forwards every other action to appService.WWSNoticeNewPlatform. The OMC
 * endpoints wrap ComputOMC queries or the shared MiddleWareController.OMCRegisterInfos array, and
 * they turn any exception into a MonitoerResult with Result set to false.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

using ZaldeRix;

namespace Tiger.MiddleWare.Service
{
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 移动端上传日志
        /// </summary>
        /// <param name="stream"></param>
        [WebInvoke(UriTemplate = "ObmeNiaUploadLog", Method = "POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public void ObmeNiaUploadLog(Stream stream)
        {
            string post = "", email="", type="", title="", content="";
            try
            {
                // This is inside the try, so a failure while opening the log is also caught and
                // logged below instead of reaching the caller.
                TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
                StreamReader sr = new StreamReader(stream);
                // The whole body is read as one string. Disposing the reader also closes the
                // request stream, so the body cannot be read a second time.
                post = sr.ReadToEnd();
                sr.Dispose();

                // Any exception from parsing or a missing key falls through to the catch, and no
                // file is written.
                dynamic m = TigerJsonTools.from_Json(post);
                email = m["email"];
                type = m["type"];
                title = m["title"];
                content = m["content"];

                // Uploaded logs are stored under a MobileLogs folder in the application base
                // directory.
                string logRoot = AppDomain.CurrentDomain.BaseDirectory + "MobileLogs\\";
                string logDir = logRoot + email + type;
                string logFile = logDir + "\\" + title;
                if (!IsPathInsideDirectory(logDir, logRoot) || !IsPathInsideDirectory(logFile, logDir))
                {
                    TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "移动端上传日志路径无效：" + logFile);
                    return;
                }
                if (!Directory.Exists(logDir))
                {
                    // CreateDirectory also creates any missing parent folders under MobileLogs.
                    Directory.CreateDirectory(logDir);
                }
                // An existing file is never overwritten, so a second upload with the same title is
                // ignored without an error.
                if (!File.Exists(logFile))
                {
                    // The content must be Base64. Text that cannot be decoded throws, which the
                    // catch below records.
                    File.WriteAllBytes(logFile, Convert.FromBase64String(content));
                }
            }
            catch (Exception ex)
            {
                // The method returns void, so the client gets no indication of success or failure.
                // The outcome is only visible in the log.
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "移动端上传日志出错：" + ex.ToString());
            }
        }

        private static bool IsPathInsideDirectory(string path, string baseDir)
        {
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 调用解决方案
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "AppExecute", Method = "POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string AppExecute(Stream stream)
        {
            // Reading and parsing happen before any try block. An exception here therefore leaves
            // the operation instead of being logged to TigerMobileApp.log.
            string post = "", action = "", data = "";
            StreamReader sr = new StreamReader(stream);
            post = sr.ReadToEnd();
            sr.Dispose();
            dynamic m = TigerJsonTools.from_Json(post);
            action = m["action"];
            // The data value is itself a JSON string nested inside the body. The two special
            // actions deserialize it a second time.
            data = m["data"];

            // One TigerResult instance carries the error fields for every early rejection. Each
            // rejection uses Code -1 and Result false.
            TigerResult result = new TigerResult();
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            if (string.IsNullOrEmpty(action))
            {
                result.Code = -1;
                result.ErrorMessage = "参数不能为空！";
                result.Result = false;
                return TigerJsonTools.to_Json(result);
            }
            // The block list is checked before the special action names, so listing
            // "verifySession" or "VerifySign" there also blocks them.
            if (notPermitRequest.Contains(action))
            {
                result.Code = -1;
                result.ErrorMessage = "拒绝访问";
                result.Result = false;
                return TigerJsonTools.to_Json(result);
            }
            // Matching is exact and case-sensitive. For example, "verifysession" is not handled
            // here and goes to WWSNoticeNewPlatform instead.
            if(action.Equals("verifySession")){
                if (string.IsNullOrEmpty(data))
                {
                    result.Code = -1;
                    result.ErrorMessage = "参数不能为空！";
                    result.Result = false;
                    return TigerJsonTools.to_Json(result);
                }
                // If the nested JSON cannot be mapped to a VerifySession, a parameter error is
                // returned rather than calling the service.
                VerifySession session = ZaldeRix.JsonTools.JavaJsonToObject<VerifySession>(data);
                if(session == null){
                    result.Code = -1;
                    result.ErrorMessage = "参数错误！：";
                    result.Result = false;
                    return TigerJsonTools.to_Json(result);
                }
                // The same result object is passed to appService, which fills it in. The returned
                // object is what gets serialized.
                return TigerJsonTools.to_Json(appService.verifySession(result, session));
            }
            else if(action.Equals("VerifySign")){
                if (string.IsNullOrEmpty(data))
                {
                    result.Code = -1;
                    result.ErrorMessage = "参数不能为空！";
                    result.Result = false;
                    return TigerJsonTools.to_Json(result);
                }
                // This mirrors the verifySession branch, but with the TempVerifysignEntity shape
                // and appService.VerifySign.
                TempVerifysignEntity model = ZaldeRix.JsonTools.JavaJsonToObject<TempVerifysignEntity>(data);
                if(model == null){
                    result.Code = -1;
                    result.ErrorMessage = "参数错误：";
                    result.Result = false;
                    return TigerJsonTools.to_Json(result);
                }
                return TigerJsonTools.to_Json(appService.VerifySign(result, model));
            }

            // If the call below throws, this empty string is what the client receives.
            string return_value = string.Empty;
            try
            {
                // Every other action goes here with the raw data string. Its return text is passed
                // back unchanged, not wrapped in a TigerResult.
                return_value = appService.WWSNoticeNewPlatform(action, data);
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", e.ToString());
            }
            return return_value;
        }

        #region [ COMPUTOMER ]
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCGetRegisterInfo", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCGetRegisterInfo()
        {
            string result = string.Empty;
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // OMCRegisterInfos is an array, and an empty one is reported with Result false.
                if (MiddleWareController.OMCRegisterInfos.GetLength(0) == 0)
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs2 = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    _rs2.Result = false;
                    _rs2.ErrorMessage = "无任何在线信息";
                    result = ZaldeRix.JsonTools.ObjectToText(_rs2);
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    _rs.Result = true;
                    // The list holds the RegisterID of each entry, in array order.
                    _rs.RegisterIDs = new List<int>(MiddleWareController.OMCRegisterInfos.Select(x => x.RegisterID));
                    // The success branch uses the same message text as the empty case, so only
                    // Result tells the two apart.
                    _rs.ErrorMessage = "无任何在线信息";
                    result = ZaldeRix.JsonTools.ObjectToText(_rs);
                }
            }
            catch (Exception e)
            {
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                // The exception itself is serialized into ErrorMessage, so the caller receives its
                // details.
                _rs.ErrorMessage = ZaldeRix.JsonTools.ToParseJson(e);
                result = ZaldeRix.JsonTools.ObjectToText(_rs);
            }
            return result;
        }

        /// <summary>
        /// 验证注册信息是否有效
        /// </summary>
        /// <param name="identity"></param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCVerifyRegisterInfo?identity={identity}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCVerifyRegisterInfo(string identity)
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // Holding obj_lock serializes removals across concurrent requests. The lock is
                // released when the return inside this block runs.
                lock (obj_lock)
                {
                    // A null or empty identity deletes nothing but still reports Result true.
                    if (!string.IsNullOrEmpty(identity))
                    {
                        MiddleWareAppHook.DeleteOMCRegisterInfo(GlobalHelper._Global, identity);
                    }
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _res = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    _res.Result = true;
                    return ZaldeRix.JsonTools.ObjectToText(_res);                
                }
            }
            catch (Exception e)
            {
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = ZaldeRix.JsonTools.ToParseJson(e);
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        /// <summary>
        /// 获取系统选项参数
        /// </summary>
        /// <param name="option_key">参数字段名称</param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCGetOption?option_key={option_key}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCGetOption(string option_key)
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // On success the response has whatever shape QueryOptions returns. On failure it
                // is always a MonitoerResult, so clients must handle both forms.
                return ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.QueryOptions(option_key));
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "获取参数失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        /// <summary>
        /// 获取模板
        /// </summary>
        /// <param name="com_no">com_no</param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCGetTemplate?com_no={com_no}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCGetTemplate(int com_no)
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // WCF converts com_no from the query string to an int before this method runs.
                return ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.GetTemplate(com_no));
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "获取参数失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }
        /// <summary>
        /// 根据屏号获取模板
        /// </summary>
        /// <param name="screen_no"></param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/GetTemplateByScreenNo?screen_no={screen_no}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string GetTemplateByScreenNo(string screen_no) 
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // Unlike OMCGetTemplate, the screen number is passed to ComputOMC as a string
                // without conversion.
                return ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.GetTemplateByScreenNo(screen_no));
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "获取参数失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        /// <summary>
        /// 获取当前数据库连接
        /// </summary>
        /// <returns></returns>
        [WebGet(UriTemplate = "/GetDatabaseConnection", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string GetDatabaseConnection() 
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = true;
                // The database config travels in the ErrorMessage field as a nested JSON string.
                // Clients must therefore parse that field a second time to read it.
                _rs.ErrorMessage = ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.GetDatabaseConfig(GlobalHelper._Global).Config);
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "获取参数失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="com_no">com_no</param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCDelTemplate?com_no={com_no}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCDelTemplate(int com_no)
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // The outcome object from DelTemplate is serialized as-is. Only an exception
                // produces the fixed "delete failed" message below.
                return ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.DelTemplate(com_no));
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "删除模板失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        /// <summary>
        /// 添加模板
        /// </summary>
        /// <param name="template_name">template_name</param>
        /// <param name="template_type">template_type</param>
        /// <returns></returns>
        [WebGet(UriTemplate = "/OMCAddTemplate?template_name={template_name}&template_type={template_type}", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string OMCAddTemplate(string template_name,int template_type)
        {
            TigerLog.WriteLogBegin(ZaldeRix.Define.LogsPath + "TigerMobileApp.log");
            try
            {
                // The template name and type come straight from the query string to AddTemplate,
                // and its result is serialized unchanged.
                return ZaldeRix.JsonTools.ObjectToText(Tiger.MiddleWare.Controller.ComputOMC.AddTemplate(template_name, template_type));
            }
            catch (Exception e)
            {
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "TigerMobileApp.log", "异常：" + e.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult _rs = new Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult();
                _rs.Result = false;
                _rs.ErrorMessage = "获取参数失败";
                return ZaldeRix.JsonTools.ObjectToText(_rs);
            }
        }

        #endregion

    }
}
