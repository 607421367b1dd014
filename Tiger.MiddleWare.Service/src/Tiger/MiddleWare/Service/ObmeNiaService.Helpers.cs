using System;
using System.Data;
using System.ServiceModel.Web;
using System.Text;

using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler.Handler;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 各接口共用的内部方法：返回格式、日志、安卓请求的分发
    /// </summary>
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 当前请求的用户（监控接口按会话验证身份，不区分用户）
        /// </summary>
        private string _userId = "";

        /// <summary>
        /// 手持APP的返回：令牌放回响应头 Token，内容原样返回
        /// </summary>
        private string ResponseFormat(string token, string json)
        {
            if (WebOperationContext.Current != null && string.IsNullOrEmpty(token) == false)
            {
                WebOperationContext.Current.OutgoingResponse.Headers["Token"] = token;
            }
            return json;
        }

        /// <summary>
        /// 对象转JSON文本
        /// </summary>
        private static string IDictionaryVsToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// 输出JSON文本
        /// </summary>
        private static string ConvertToJson(string json)
        {
            return json;
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        private static void WriteErrorLog(Tiger.MiddleWare.Business.GlobalHelper global, string title, string msg)
        {
            global.WriteErrorLog(title, msg);
        }

        /// <summary>
        /// 安卓请求分发（JSON返回）：sc 为类名，sf 为方法名，交给 TigerActionHandler
        /// </summary>
        private string PostProcess(string webMethod, string controllerName, string asyncSign, string customSign, string phone, string postBody,
            string postWebClientIP, string postWebClientMAC, bool log, object accountInfo, string areaId)
        {
            try
            {
                return TigerActionHandler.TigerActionBackJson(customSign, asyncSign, "", controllerName, webMethod, areaId, postWebClientMAC, customSign, Encoding.UTF8.GetBytes(postBody ?? ""), null);
            }
            catch (Exception ex)
            {
                if (log)
                {
                    GlobalHelper._Global.WriteErrorLog("TigerActionBackJson", controllerName + "." + webMethod + " " + ex.ToString());
                }
                return JsonConvert.SerializeObject(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// 安卓请求分发（字符串返回）
        /// </summary>
        private string PostProcessStr(string webMethod, string controllerName, string asyncSign, string customSign, string phone, string postBody,
            string postWebClientIP, string postWebClientMAC, bool log, object accountInfo, string areaId)
        {
            try
            {
                return TigerActionHandler.TigerActionBackStr(customSign, asyncSign, "", controllerName, webMethod, areaId, postWebClientMAC, customSign, Encoding.UTF8.GetBytes(postBody ?? ""), null);
            }
            catch (Exception ex)
            {
                if (log)
                {
                    GlobalHelper._Global.WriteErrorLog("TigerActionBackStr", controllerName + "." + webMethod + " " + ex.ToString());
                }
                return ex.Message;
            }
        }

        /// <summary>
        /// 监测数据：会话有效时执行监测语句，RetValue 为结果表的JSON
        /// </summary>
        private W82NewRetMsg GetSocketData(string sql, string token, string sessionId)
        {
            W82NewRetMsg ret = new W82NewRetMsg();
            if (string.IsNullOrEmpty(sessionId) || SessionManager.Instance.VerifySession(sessionId) != VerifyType.Success)
            {
                ret.State = false;
                ret.Message = "会话无效";
                return ret;
            }
            DataSet data = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql);
            ret.State = true;
            ret.Message = "";
            ret.RetValue = JsonConvert.SerializeObject(data.Tables.Count > 0 ? data.Tables[0] : null);
            return ret;
        }
    }
}
