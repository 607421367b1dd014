/*
 * Each POST endpoint here serves the tablet client the same way: it reads the raw request body as
 * text, parses it with AndroidTools.GetPostBody into a NameValueCollection, hands the selected
 * values to a business-layer call, serializes that call's result with Newtonsoft JSON, and
 * URL-encodes the final string. The endpoints cover startup data, recording payment flow,
 * describing the enabled payment methods, WeChat face-payment device setup and release, the
 * middleware version, and order details. They share no state with each other; configuration and
 * licence rights are read fresh from GlobalHelper._Global and CheckRegister.OpenRights on each
 * call. Every endpoint except the version query catches any exception, logs it, and returns a JSON
 * object with Success false and a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Services.Protocols;
using LitJson;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.IO;
using ObmeNia.Service;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;
using Tiger.Utility;
using ZaldeRix;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// ObmeNia服务接口
    /// </summary>
    public partial class ObmeNiaService
    {
        #region 平板客户端-Tiger-基础

        #region 获取ObmeNia初始化数据

        /// <summary>
        /// 获取ObmeNia初始化数据
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaInit", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaInit(Stream stream)
        {
            // Both the success path and the catch block overwrite this before it is URL-encoded,
            // so an empty string is never returned from this endpoint.
            string result = "";
            try
            {
                // The CORS header is added before the body is read, so a failure while reading or
                // parsing still produces a response that carries it.
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                // The whole body is read into memory and the reader is closed, which also closes
                // the request stream, so the body can be consumed only once.
                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                NameValueCollection nvcParamIn = AndroidTools.GetPostBody(postData);

                // Each missing key falls back to an empty string rather than null, so GetTigerInfo
                // always receives non-null arguments.
                string GoodsVersion = ""; //版本
                if (nvcParamIn.AllKeys.Contains("GoodsVersion"))
                {
                    GoodsVersion = nvcParamIn["GoodsVersion"];
                }

                string StoreCode = ""; //门店编号
                if (nvcParamIn.AllKeys.Contains("StoreCode"))
                {
                    StoreCode = nvcParamIn["StoreCode"];
                }

                // Whatever object GetTigerInfo returns is serialized as it is, with no Success
                // wrapper added here.
                result = JsonConvert.SerializeObject(CommonFunc.GetTigerInfo(GoodsVersion, StoreCode));
            }
            catch (Exception ex)
            {              
                // The full exception, including its stack trace, goes only to the error log; the
                // client receives just the generic message below.
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-基础]-[获取ObmeNia初始化数据]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "获取初始化数据发生异常" });
            }
            // HttpUtility.UrlEncode turns spaces into '+' and non-ASCII text into UTF-8 percent
            // escapes, so the Chinese messages arrive escaped and the client must decode the body
            // before parsing it as JSON.
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #region 支付记录(加入支付流水)

        /// <summary>
        /// 支付记录(加入支付流水)
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaAddPayFlow", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaAddPayFlow(Stream stream)
        {
            string result = "";

            try
            {
                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                var nvcParamIn = AndroidTools.GetPostBody(postData);
                // The NameValueCollection indexer yields null for an absent key, so a missing
                // SiteMark or StoreCode reaches AddPayFlow as null, not as an empty string.
                string siteMark = nvcParamIn["SiteMark"];
                string storeCode = nvcParamIn["StoreCode"];

                // The header is set only after the body has been parsed here, so if reading or
                // parsing throws, the error response goes out without it.
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                result = JsonConvert.SerializeObject(Tiger.MiddleWare.Service.BLL.Payment.AddPayFlow(siteMark, storeCode));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-基础]-[支付记录]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "接收平板支付记录发生异常" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #region 企鹅微笑广告机支付记录(加入支付流水)

        /// <summary>
        /// 企鹅微笑广告机支付记录(加入支付流水)
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSmileInit", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaSmileInit(Stream stream)
        {
            string result = "";

            try
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                // The input is the same SiteMark and StoreCode pair as in ObmeNiaAddPayFlow, but
                // it is routed to SmileInit instead of AddPayFlow.
                var nvcParamIn = AndroidTools.GetPostBody(postData);
                string siteMark = nvcParamIn["SiteMark"];
                string storeCode = nvcParamIn["StoreCode"];

                result = JsonConvert.SerializeObject(Tiger.MiddleWare.Service.BLL.Payment.SmileInit(siteMark, storeCode));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-基础]-[企鹅微笑广告机支付记录]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "企鹅微笑广告机接收支付记录发生异常" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #endregion

        #region 平板客户端-Tiger-支付

        #region 获取支付方式描述

        /// <summary>
        /// 获取支付方式描述
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(UriTemplate = "ObmeNiaGetPaymentDesc",
            Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaGetPaymentDesc(Stream stream)
        {
            string result = "";
            try
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                var postParams = AndroidTools.GetPostBody(postData);
                // Only "0" and "1" build a description; any other value, including null from a
                // missing key, falls through to the empty-message branch.
                string topPayType = postParams["TopPayType"]; //支付方式

                // Labels are collected here in a fixed order, WeChat, Alipay, bank card, Baidu
                // wallet, UnionPay, and result doubles as a buffer that joins them into one
                // sentence.
                List<string> descArr = new List<string>();
                if (topPayType == "1" || topPayType == "0")
                {
                    // The aggregate merchant id is read once and reused, because on its own it is
                    // enough to enable WeChat, Alipay and UnionPay.
                    string aggregatePay = GlobalHelper._Global.GetConfig("AggregatePay_MchId", "");
                    // WeChat is listed if either its own merchant id or the aggregate merchant id
                    // is configured to a non-empty value.
                    if (!string.IsNullOrEmpty(GlobalHelper._Global.GetConfig("WxPay_MchId", "")) || !string.IsNullOrEmpty(aggregatePay))
                    {
                        result += "微信支付、";
                        descArr.Add("微信支付");
                    }
                    if (!string.IsNullOrEmpty(GlobalHelper._Global.GetConfig("AliPay_AppId", "")) || !string.IsNullOrEmpty(aggregatePay))
                    {
                        result += "支付宝支付、";
                        descArr.Add("支付宝支付");
                    }
                    // Bank card and Baidu wallet depend only on the licence rights, never on
                    // configuration values.
                    if (CheckRegister.OpenRights.BankCard)
                    {
                        result += "银行卡支付、";
                        descArr.Add("银行卡支付");
                    }
                    if (CheckRegister.OpenRights.BaiduWallet)
                    {
                        result += "百度钱包、";
                        descArr.Add("百度钱包");
                    }
                    if (CheckRegister.OpenRights.UnionPay || !string.IsNullOrEmpty(aggregatePay))
                    {
                        result += "银联卡、";
                        descArr.Add("银联卡");
                    }

                    // An empty buffer means no method qualified, so a fixed notice replaces the
                    // list and Datas stays an empty array.
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "暂无可用的支付方式";
                    }
                    else
                    {
                        // This drops the trailing separator and ends the sentence, for example
                        // "微信支付、银行卡支付、" becomes "微信支付、银行卡支付。" when only WeChat and bank card
                        // qualify.
                        result = result.Substring(0, result.Length - 1) + "。";
                    }

                    // The buffer is overwritten with JSON here; Msg carries the joined sentence
                    // and Datas carries the same labels as separate entries in the same order.
                    result = JsonConvert.SerializeObject(new { Success = true, Msg = result, Datas = descArr });
                }
                else
                {
                    // Success is true even though no description is produced, and no Datas field
                    // is included.
                    result = JsonConvert.SerializeObject(new { Success = true, Msg = "" });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-基础]-[付方式描述]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "获取支付方式描述发生异常" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #endregion

        #region 平板客户端-Tiger-微脸支付

        #region 启动微脸支付

        /// <summary>
        /// 启动微脸支付
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(UriTemplate = "ObmeNiaWechatfaceInit",
            Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaWechatfaceInit(Stream stream)
        {
            string result = "";
            try
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                var postParams = AndroidTools.GetPostBody(postData);
                string CompanyCode = postParams["CompanyCode"];
                string StoreCode = postParams["StoreCode"]; //门店编号
                string SiteMark = postParams["SiteMark"]; //平板机唯一编号
                // Only the converted value from botOrRemoveTime is forwarded, never the raw
                // Timestamp, together with the company, device and store codes.
                string timestamp = postParams["Timestamp"]; //发送秒级时间戳
                string timestamp14 = timestamp.botOrRemoveTime(14, "0"); // 转换14毫秒级时间戳用于签名

                // A null from any missing key is passed on unchanged to WechatfaceInitForP800.
                result = JsonConvert.SerializeObject(PFPay.WechatfaceInitForP800(CompanyCode, SiteMark, StoreCode, timestamp14));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-微脸支付]-[启动微脸支付]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "绑定微脸设备发生异常" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        /// <summary>
        /// 获取TIGER产品版本
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(UriTemplate = "ObmeNiaGetMiddleWareVersion",
            Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaGetMiddleWareVersion(Stream stream)
        {
            // There is no try block here, so an exception from reflection reaches the service host
            // instead of becoming a Success false response.
            var customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            // Only the first AssemblyFileVersionAttribute is used, and the version string is
            // returned bare rather than wrapped in JSON.
            if (customAttributes.Length > 0)
            {
                AssemblyFileVersionAttribute assemblyFileVersions = (AssemblyFileVersionAttribute)customAttributes[0];
                return HttpUtility.UrlEncode(assemblyFileVersions.Version);
            }
            // The fallback text "V " is encoded as "V+" by UrlEncode.
            return HttpUtility.UrlEncode("V ");
        }

        #region 释放绑定设备

        /// <summary>
        /// 释放绑定设备
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>
        ///Success 成功标识
        /// Datas 成功数据集合
        /// Msg 失败的原因 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(UriTemplate = "ObmeNiaWechatfaceReport",
            Method = "POST",
            RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaWechatfaceReport(Stream stream)
        {
            string result = "";
            try
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();

                var postParams = AndroidTools.GetPostBody(postData);
                string sn = postParams["SN"];//平板唯一编号
                // Type picks one action: "1" reports the device, "2" releases it, and "3" runs a
                // separate report keyed by DeviceCode.
                string type = postParams["Type"]; //操作类型

                if (type == "1")
                {
                    // Types "1" and "2" both identify the tablet by SN and serialize whatever the
                    // CommonFunc call returns.
                    result = JsonConvert.SerializeObject(CommonFunc.WechatFaceReport(Convert.ToString(sn)));
                }
                else if (type == "2")
                {
                    result = JsonConvert.SerializeObject(CommonFunc.WechatFaceRelease(Convert.ToString(sn)));
                }
                else if (type == "3")
                {
                    // Type "3" ignores SN and reads DeviceCode instead, and its result is passed
                    // through ReturnSuceessOrError before it is serialized.
                    result = JsonConvert.SerializeObject(CommonFunc.ReturnSuceessOrError(CommonFunc.BBWechatFaceReport(Convert.ToString(postParams["DeviceCode"]))));
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-微脸支付]-[释放绑定设备]接口异常，{0}", ex));
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "释放绑定设备发生异常" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #region 获取订单详情

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="stream">{"OrderCode":"XT10000120170608100001"}</param>
        /// <returns>订单详情</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(UriTemplate = "ObmeNiaGetOrderDetails", Method = "POST", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaGetOrderDetails(Stream stream)
        {
            string result = "";
            try
            {
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                StreamReader sr = new StreamReader(stream);
                string postData = sr.ReadToEnd();
                sr.Close();
                var postParams = AndroidTools.GetPostBody(postData);
                string orderCode = postParams["OrderCode"];
                // Only the presence of the SiteMark key matters; its value is never read or passed
                // on, and it selects the by-site lookup.
                if (postParams.AllKeys.Contains("SiteMark"))
                {
                    // Both lookups take only OrderCode, which is null if the key is absent.
                    result = JsonConvert.SerializeObject(Tiger.MiddleWare.Service.BLL.CommonFunc.GetOrderInfoBySite(orderCode));
                }
                else
                {
                    result = JsonConvert.SerializeObject(Tiger.MiddleWare.Service.BLL.CommonFunc.GetOrderInfo(orderCode));
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.LogWrite(LoggerType.Error, string.Format("[平板客户端]-[Tiger-微脸支付]-[获取订单详情]接口异常，{0}", ex));
                // On failure the log records the exception, while the client gets only a fixed
                // message with no detail about the order.
                result = JsonConvert.SerializeObject(new { Success = false, Msg = "获取订单详情失败" });
            }
            return HttpUtility.UrlEncode(result);
        }

        #endregion

        #endregion
    }
}
