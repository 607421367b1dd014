/*
 * Answers an app's POST request for the payment status of an order and returns a JSON envelope.
 * The body is parsed as URL-encoded form text, not JSON. The SelfPosType and TradeType fields pick
 * which query helper runs, and for an empty TradeType the AppPay/PayChannel setting decides
 * instead. Each helper yields a W82QueryResult, which is wrapped as data in a success object.
 * Unknown terminal types, trade types or channels return success false with a message, and an
 * exception is logged and answered with a generic failure.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel.Activation;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using ObmeNia.Service;
using System.Windows.Threading;
using TigerData.Client.Model;
using System.Data;
using System.Net.Mail;
using System.IO.Compression;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Web.Script.Serialization;
using System.Net.Http.Headers;
using ZaldeRix;
using System.Web;
using System.Windows.Forms;
using Tiger.MobileReport.ClientModels;



namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 支持Json方式请求的标准WebService。
    /// </summary>
    public partial class ObmeNiaService
    {
        //APP查询订单结果
        //sDivNum门店编号
        //sBillNum订单号
        //return返回成功与否，成功则为订单订单支付信息
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaQuery", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaQuery(Stream stream)
        {
            System.Collections.Specialized.NameValueCollection Dic = null;
            string sSelfPosType = "", type = "", sDivNum = "", sCashierNum = "", sBillNum = "", sProcessingCode = "";
            bool ReturnZFBSuc = false;
            Tiger.Alipay.Trade.W82QueryResult cResult = default(Tiger.Alipay.Trade.W82QueryResult);
            Tiger.MiddleWare.Models.SelfPosType nSelfPosType = default(Tiger.MiddleWare.Models.SelfPosType);
            string sPayChannel = "";
            string sResult = "";

            try
            {
                // The whole body is read into memory and parsed with ParseQueryString, so a client
                // must send key=value pairs joined by ampersands, such as
                // SelfPosType=1&TradeType=3&DivNum=...
                StreamReader reader2 = new StreamReader(stream);
                string strObjectName = reader2.ReadToEnd();
                reader2.Dispose();

                Dic = HttpUtility.ParseQueryString(strObjectName);
                sSelfPosType = JsonHelper.GetValue(Dic, "SelfPosType");
                type = JsonHelper.GetValue(Dic, "TradeType");//交易类型
                sDivNum = JsonHelper.GetValue(Dic, "DivNum");
                JsonHelper.GetValue(Dic, "AuthPayMode");

                //除了微信外其他支付渠道不传
                if (Dic.AllKeys.Contains("Token"))
                {
                    sProcessingCode = JsonHelper.GetValue(Dic, "Token");
                }
                sCashierNum = JsonHelper.GetValue(Dic, "CashierNum");
                sBillNum = JsonHelper.GetValue(Dic, "BillNum");
                // Convert.ToBoolean accepts only true or false text, ignoring case. Any other
                // value throws, ending in the catch block as a failed reply.
                if (Dic.AllKeys.Contains("ReturnZFBSuc"))
                {
                    ReturnZFBSuc = Convert.ToBoolean(JsonHelper.GetValue(Dic, "ReturnZFBSuc"));
                }

                // The header is added before any branching, so the unsupported-type replies below
                // also allow cross-origin callers. A failure while reading the body happens before
                // this line, so that reply does not carry the header.
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");

                // Maps the string code to the enum, so "5" becomes leshuaZFB. Any other code,
                // including a missing one, returns an error at once.
                if (sSelfPosType == "1")
                {
                    nSelfPosType = SelfPosType.ObmeNia;
                }
                else if (sSelfPosType == "5")
                {
                    nSelfPosType = SelfPosType.leshuaZFB;
                }
                else if (sSelfPosType == "3")
                {
                    nSelfPosType = SelfPosType.Pipipay;
                }
                else if (sSelfPosType == "0")
                {
                    nSelfPosType = SelfPosType.MYJ;
                }
                else
                {
                    return ConvertToJson(CodeHelper.FormatJsonData(IDictionaryVsToJson(new { success = false, msg = "不支持的SelfPosType" })));
                }

                // Every enum value assigned above has a case here, so cResult is set by one branch
                // unless the method returns early.
                switch (nSelfPosType)
                {
                    case SelfPosType.Pipipay:
                        // This overload takes the bill and cashier numbers without the store
                        // number and passes false for the ZFB flag.
                        cResult = Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryOrder(sBillNum, sCashierNum, false);
                        break;
                    case SelfPosType.leshuaZFB:
                        cResult = QueryOrderByCashierNum(sCashierNum);
                        break;
                    case SelfPosType.ObmeNia:
                    case SelfPosType.MYJ:
                        // For ObmeNia and MYJ terminals, TradeType chooses the query. Codes 3 and
                        // 4 both use the WeChat helper, but 3 forwards the request's ReturnZFBSuc
                        // flag while 4 forces it to true. Code 2 queries by cashier number and 5
                        // queries a member card order.
                        switch (type)
                        {
                            //微信查询
                            case "3":
                                cResult = Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryOrder(sDivNum, sBillNum, sCashierNum, ReturnZFBSuc);
                                break;
                            case "4":
                                cResult = Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryOrder(sDivNum, sBillNum, sCashierNum, true);
                                break;
                            case "2":
                                cResult = QueryOrderByCashierNum(sCashierNum);
                                break;
                            //会员卡查询
                            case "5":
                                cResult = QueryMemberCardOrder(sDivNum, sCashierNum);
                                break;
                            case "":
                                // An empty TradeType falls back to the configured channel. The
                                // setting must match exactly, and any other value returns an
                                // unsupported-channel message naming it.
                                sPayChannel = GlobalHelper._Global.ReadConfig("AppPay", "PayChannel");
                                if (sPayChannel == "乐刷")
                                {
                                    // Single quotes in the cashier number are doubled before it is
                                    // placed into the select text, and a null cashier number
                                    // becomes an empty string.
                                    cResult = Tiger.MiddleWare.Service.BLL.LeShua.SubmitOrderAndPayHelper.Query(sDivNum, sBillNum, String.Format("select MD_PAY_NUM from MW_T_CONSUME_DETAIL A where a.md_oper_num='{0}' ", (sCashierNum ?? "").Replace("'", "''")), 1);
                                }
                                else if (sPayChannel == "MYJ")
                                {
                                    // The bill number is passed in both the second and fourth
                                    // positions.
                                    cResult = QueryNotifyOrder(sCashierNum, sBillNum, sProcessingCode, sBillNum);
                                }
                                else
                                {
                                    return ConvertToJson(CodeHelper.FormatJsonData(IDictionaryVsToJson(new { success = false, msg = String.Format("不支持的支付渠道：{0}", sPayChannel) })));
                                }
                                break;
                            default:
                                return ConvertToJson(CodeHelper.FormatJsonData(IDictionaryVsToJson(new { success = false, msg = "不支持的交易类型" })));
                        }
                        break;
                }
                // Only this path sets success to true, with cResult placed as data exactly as the
                // helper returned it.
                sResult = IDictionaryVsToJson(new { success = true, msg = "", data = cResult });

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("查询订单，接收支付宝返回数据出错：", String.Format("用条码支付失败，异常信息：{0}", ex.ToString()));
                // The client receives only a generic failure message, and the exception text goes
                // to the log.
                sResult = IDictionaryVsToJson(new { success = false, msg = "支付失败" });
            }
            return ConvertToJson(CodeHelper.FormatJsonData(sResult));


        }

    }
}
