/*
 * Exposes WCF REST operations on the partial ObmeNiaService class: monitoring totals, a price
 * display page, and two POST bridges that take the raw request body. Each GET operation logs the
 * incoming headers and checks the identity query value against a fixed string. Most of them then
 * turn date_period into a DateRange through CalcDateRnage and pass type, the branch values and the
 * range to a MonitoerHelper query, whose result is returned as JSON. A rejected identity gets a
 * MonitoerResult failed with -1 and the message 鉴权失败 (authentication failed); any exception is
 * logged and answered with -1 and 内部错误 (internal error). Of the POST operations, one forwards
 * re-serialized JSON to ItemInOutHelper, and the other merges request headers and body into an
 * action through ActionResolver and returns the result as bytes.
 */
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;
using System.ServiceModel;
using System.Collections.Specialized;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.MonitoerInfo;
using System.IO;
using LitJson;
using ZaldeRix;
using Tiger.MiddleWare.Service.BLL;
using TigerData.Client.Model;
using Tiger.MiddleWare.Service.BLL.Monitoer;
using System.Web.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Tiger.MiddleWare.Service
{
    using Ixdenex = global::Tiger;
    using IxdenexData = global::TigerData;
    public partial class ObmeNiaService
    {

        /// <summary>
        /// Returns the GetPSAmountTotal result for the given type, period and branches. The range
        /// bounds go to the helper as DateTime values, while the vip, item and cls operations below
        /// pass them as strings.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_ps_amount_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_ps_amount_total(string type, string date_period, string  branch_no, string branch_list, string identity)
        {
            // The header log runs before the try block, so a failure while logging is not turned
            // into the JSON error reply.
            LogSys.Info("get_omc_ps_amount_total", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            // The success branch, the authentication branch and the catch all assign this before
            // the single return.
            string result = "";
            try
            {
                DateRange dateRange;

                // The identity parameter comes straight from the query string and must match this
                // literal exactly, using ordinal, case-sensitive comparison. A missing identity is
                // null, which also fails the check and takes this branch.
                if (identity != "YOUR_IDENTITY_KEY")
                {
                    MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                    // SetFail(-1) marks the reply as failed. Authentication errors and internal
                    // errors use the same -1 code, so only Msg tells them apart.
                    error.SetFail(-1);
                    error.Msg = "鉴权失败";
                    result = error.ToJSON();
                }
                else
                {
                    // Start and End are read through .Value. If either is null, this throws
                    // InvalidOperationException. That exception, or anything CalcDateRnage itself
                    // throws, lands in the catch and becomes the internal-error reply.
                    dateRange = CalcDateRnage(date_period);
                    result = MonitoerHelper.GetPSAmountTotal(type, dateRange.Start.Value, dateRange.End.Value, branch_no, branch_list).ToJSON();
                }
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes only to the exception
                // log; the caller sees just the generic message.
                GlobalHelper._Global.WriteExceptionLog("get_omc_ps_amount_total", "请求失败,err="+ e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                result = error.ToJSON();
            }
            return result;
        }
        /// <summary>
        /// 全量查询get_sale_amt_total
        /// </summary>
        /// <param name="identity">端口认证</param>
        /// <param name="oper_id">查询员工ID</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_sale_amt_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}&oper_id={oper_id}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_sale_amt_total(string type, string date_period, string branch_no, string branch_list, string identity, string oper_id)
        {
            // The info log uses the tag get_sale_amt_total, while the exception log below uses
            // get_omc_sale_amt_total. Search for both when tracing one request.
            LogSys.Info("get_sale_amt_total", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            try
            {
                // This operation returns directly from each branch instead of filling a shared
                // result variable; the replies are the same as in the other operations.
                if (identity != "YOUR_IDENTITY_KEY")
                {
                    MonitoerResult authError = new Models.MonitoerInfo.MonitoerResult();
                    authError.SetFail(-1);
                    authError.Msg = "鉴权失败";
                    return authError.ToJSON();
                }
                // An absent or empty oper_id is replaced with "-1", so GetSaleAmtTotal always gets
                // a non-empty operator id. For example, a request without &oper_id= is queried
                // with "-1".
                if (string.IsNullOrEmpty(oper_id))
                {
                    oper_id = "-1";
                }
                DateRange dateRange;
                dateRange = CalcDateRnage(date_period);
                // Passes DateTime bounds directly, followed by oper_id and a fixed 0 as the last
                // argument.
                return MonitoerHelper.GetSaleAmtTotal(type, dateRange.Start.Value, dateRange.End.Value, branch_no, branch_list, oper_id, 0).ToJSON();
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriteExceptionLog("get_omc_sale_amt_total", "请求失败,err=" + e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                return error.ToJSON();
            }
        }
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_vip_count?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_vip_count(string  type, string date_period, string branch_no, string branch_list, string identity)
        {
            // The info log tag drops the omc prefix used in the route and in the exception log.
            LogSys.Info("get_vip_count", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            string result = "";
            try
            {
                DateRange dateRange;


                if (identity != "YOUR_IDENTITY_KEY")
                {
                    MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                    error.SetFail(-1);
                    error.Msg = "鉴权失败";
                    result = error.ToJSON();
                }
                else
                {
                    dateRange = CalcDateRnage(date_period);
                    // DateTime.ToString() formats with the current thread culture, so the text
                    // GetAddVipCount receives depends on the server's culture settings.
                    result = MonitoerHelper.GetAddVipCount(type, dateRange.Start.Value.ToString(), dateRange.End.Value.ToString(), branch_no, branch_list).ToJSON();

                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriteExceptionLog("get_omc_vip_count", "请求失败,err=" + e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                result = error.ToJSON();
            }
            return result;
        }
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_sale_item_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_sale_item_total(string type, string date_period, string branch_no, string branch_list, string identity)
        {
            LogSys.Info("get_sale_item_total", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            string result = "";
            try
            {
                DateRange dateRange;

                if (identity != "YOUR_IDENTITY_KEY")
                {
                    MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                    error.SetFail(-1);
                    error.Msg = "鉴权失败";
                    result = error.ToJSON();
                }
                else
                {

                    dateRange = CalcDateRnage(date_period);
                    // Same string conversion of the bounds as the vip count; the query goes to
                    // GetSaleItemTotalTop10.
                    result = MonitoerHelper.GetSaleItemTotalTop10(type, dateRange.Start.Value.ToString(), dateRange.End.Value.ToString(), branch_no, branch_list).ToJSON();

                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriteExceptionLog("get_omc_sale_item_total", "请求失败,err=" + e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                result = error.ToJSON();

            }
            return result;
        }
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_sale_cls_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_sale_cls_total(string type, string date_period, string branch_no, string branch_list, string identity)
        {
            LogSys.Info("get_sale_cls_total", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            string result = "";
            try
            {
                DateRange dateRange;

                if (identity != "YOUR_IDENTITY_KEY")

                {
                    MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                    error.SetFail(-1);
                    error.Msg = "鉴权失败";
                    result = error.ToJSON();
                }
                else
                {
                    dateRange = CalcDateRnage(date_period);
                    // Same flow as the item total, but the query goes to GetSaleClsTotalTop10 with
                    // culture-formatted bounds.
                    result =MonitoerHelper.GetSaleClsTotalTop10(type, dateRange.Start.Value.ToString(), dateRange.End.Value.ToString(), branch_no, branch_list).ToJSON();
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriteExceptionLog("get_omc_sale_cls_total", "请求失败,err=" + e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                result = error.ToJSON();

            }
            return result;
        }

        /// <summary>
        /// template_no, page and pagesize are typed int, so WCF converts them from the query string
        /// before this method runs. A non-numeric value fails in that conversion and never reaches
        /// the catch below.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_price_show?template_no={template_no}&page={page}&pagesize={pagesize}&branch_no={branch_no}&display_spec_price={display_spec_price}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_price_show(int template_no, int page, int pagesize, string branch_no, string display_spec_price, string identity)
        {
            LogSys.Info("get_omc_price_show", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
            string result = "";
            try
            {

                if (identity != "YOUR_IDENTITY_KEY")

                {
                    MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                    error.SetFail(-1);
                    error.Msg = "鉴权失败";
                    result = error.ToJSON();
                }
                else
                {
                    // Uses no date range; branch_no and display_spec_price are passed through
                    // unchanged as strings.
                    result = MonitoerHelper.GetPriceShow(template_no, page, pagesize, branch_no, display_spec_price).ToJSON();
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriteExceptionLog("get_omc_price_show", "请求失败,err=" + e.ToString());
                MonitoerResult error = new Models.MonitoerInfo.MonitoerResult();
                error.SetFail(-1);
                error.Msg = "内部错误";
                result = error.ToJSON();

            }
            return result;
        }
        /// <summary>
        /// 输出控制台数据信息
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "SendovoparkData",
                        Method = "POST",
                        RequestFormat = WebMessageFormat.Json,
                        BodyStyle = WebMessageBodyStyle.Bare,
                        ResponseFormat = WebMessageFormat.Json)]
        public string SendovoparkData(Stream stream)
        {
            // Here the header log sits inside the try, so any failure from logging onward is
            // answered with a W82RetMsg.
            try
            {
                LogSys.Info("SendovoparkData", Newtonsoft.Json.JsonConvert.SerializeObject(OperationContext.Current.IncomingMessageHeaders), "");
                string strResult = String.Empty;
                // The using block disposes the reader, and disposing the reader also disposes the
                // request stream.
                using (StreamReader sr = new StreamReader(stream))
                {
                    strResult = sr.ReadToEnd();
                    sr.Close();
                }
                // Parsing the body and then calling ToString re-serializes it through Json.NET.
                // For an object or array this produces a JToken whose ToString is indented JSON,
                // so data holds normalized text rather than the raw body. Invalid JSON throws
                // here. An empty body deserializes to null, so obj.ToString() throws. Both cases
                // end in the internal-error reply.
                object obj = JsonConvert.DeserializeObject(strResult);

                // trace_id and method are sent to ItemInOutHelper as empty strings.
                string trace_id = "";
                string method = "";
                string data = obj.ToString();
                return ItemInOutHelper.SendovoparkData(trace_id, method, data).ToJSON();
              

            }
            catch (Exception e)
            {

                GlobalHelper._Global.WriteExceptionLog("SendovoparkData", "服务请求失败,err=" + e.ToString());
                // The failure reply is a W82RetMsg with State false, not the MonitoerResult shape
                // used by the GET operations.
                return new W82RetMsg() { State = false, Msg = "内部错误" }.ToJSON();
            }
        }
        /// <summary>
        /// 接口通配符统一转发
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "IxdenexActionBackByte",
                        Method = "POST",
                        RequestFormat = WebMessageFormat.Json,
                        BodyStyle = WebMessageBodyStyle.Bare,
                        ResponseFormat = WebMessageFormat.Json)]
        public byte[] IxdenexActionBackByte(Stream stream)
        {
            // Holds the raw request body text once it has been read.
            string action = "";
            // The headers are fetched before the try, so a failure here is not converted into the
            // ERRP# byte reply.
            NameValueCollection nameValues = WebOperationContext.Current.IncomingRequest.Headers;
            string Action_Name = "";
            string version = "";
            string token = "";
            string ip_addr = "";
            string client = "";
            string platform = "";
            string order_sn = "";
            string req_order_sn = "";
            string req_sn = "";
            // Every header value starts as an empty string, so a header that is absent reaches
            // ActionResolver as "" rather than null.
            try
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    action = reader.ReadToEnd();
                }
                ///cid：我们接受webapi跳来的cid。监控请求
                if (nameValues.AllKeys.Contains("cid"))
                {
                    // The cid header is carried on as req_sn.
                    req_sn = nameValues["cid"];
                }
                ///order_sn：如果该请求存在订单号，测记录请求来源
                if (nameValues.AllKeys.Contains("order_sn"))
                {
                    order_sn = nameValues["order_sn"];
                }
                ///req_order_sn：如果该请求存在订单号，测记录请求来源
                if (nameValues.AllKeys.Contains("req_order_sn"))
                {
                    req_order_sn = nameValues["req_order_sn"];
                }

                // The standard User-Agent header supplies the action name handed to
                // ActionResolver.
                if (nameValues.AllKeys.Contains("User-Agent"))
                {
                    Action_Name = nameValues["User-Agent"];
                }
                if (nameValues.AllKeys.Contains("version"))
                {
                    version = nameValues["version"];
                }
                if (nameValues.AllKeys.Contains("token"))
                {
                    token = nameValues["token"];

                }
                if (nameValues.AllKeys.Contains("ip_addr"))
                {
                    ip_addr = nameValues["ip_addr"];

                }
                if (nameValues.AllKeys.Contains("client"))
                {
                    client = nameValues["client"];

                }
                //指定返回平台消息模版
                if (nameValues.AllKeys.Contains("platform"))
                {
                    // The values are then passed to ConvertHttpJosn2Action in this order: req_sn,
                    // req_order_sn, order_sn, Action_Name, version, token, ip_addr, client,
                    // platform, and last the body. Keep that order if parameters are added.
                    platform = nameValues["platform"];

                }
                ///接受读取的参数
                var TmpAction = ActionResolver.ConvertHttpJosn2Action(req_sn, req_order_sn, order_sn, Action_Name, version, token, ip_addr, client, platform,action);
                // The resolved action is turned into the byte array the client receives, and the
                // reply is returned as raw bytes rather than a JSON string.
                return CommonActionResult.GetActionResultMessageByte(TmpAction);
            }
            catch (Exception ex)
            {

                // Any exception becomes a byte message built from a false flag and "ERRP#"
                // followed by the exception message only. No stack trace is included, and nothing
                // is logged here.
                return CommonActionResult.GetMsgByteArray(new Tuple<bool, string>(false, "ERRP#" + ex.Message));
            }
        }
    }

}
