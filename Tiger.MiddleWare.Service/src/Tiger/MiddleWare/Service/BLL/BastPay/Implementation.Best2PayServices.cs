/*
 * Builds, signs and posts requests to a Best2Pay gateway to pay, query an order, refund, and query
 * a refund, then maps each JSON reply to a result object with a numeric State. A static
 * constructor loads merchant id, gateway URL, certificate settings, encoding and ledger detail
 * from system options into one shared settings object, which the methods read. Each public method
 * fills a parameter dictionary, joins it in key order as key=value pairs with '&', signs that
 * string through SignHelper.sign, adds the signature as SignMsg, and posts the dictionary as JSON
 * to a gateway path. Signing, transport, parsing and exception failures in the public methods come
 * back as State -1 with a message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Tiger.MiddleWare.Models;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.NewHandler;
using System.Linq;
using Tiger.MiddleWare.Service.BLL.BestPay.Best2Sign;
using System.Text;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.BastPay
{
    /// <summary>
    /// Holds only static members, so all callers share the settings loaded once by the static
    /// constructor.
    /// </summary>
    public class Bast2PayHelper
    {
        /// <summary>
        /// Shared by every method; it stays null if the static constructor fails, and each method's
        /// first access to it then throws inside its try block, so the method returns State -1 with
        /// the exception text.
        /// </summary>
        public static Best2PaySettingInfo _Bast2PaySettingInfo;

        /// <summary>
        /// Runs once before the first use of the type; option values default to an empty string
        /// except the encoding name.
        /// </summary>
        static Bast2PayHelper()
        {
            try
            {
                // Filled as a local and assigned to the shared field only at the end, so a failure
                // partway through leaves the field null rather than half filled.
                Best2PaySettingInfo _Best2PaySettingInfo = new Best2PaySettingInfo();
                _Best2PaySettingInfo.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("中间件Url", "");
                _Best2PaySettingInfo.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("中间件branchUrl", "");
                _Best2PaySettingInfo.MerchantId = GlobalHelper._Global.GetSysOptionValue("Best2Pay商户号", "");
                _Best2PaySettingInfo.BestPayUrl = GlobalHelper._Global.GetSysOptionValue("Best2Pay请求地址", "");
                // The option value is appended straight onto the application base directory, so
                // the configured path is read relative to it.
                _Best2PaySettingInfo.SignCertPath = AppDomain.CurrentDomain.BaseDirectory + GlobalHelper._Global.GetSysOptionValue("签名证书路径", "");
                _Best2PaySettingInfo.SignCertPwd = GlobalHelper._Global.GetSysOptionValue("签名证书口令", "");

                // Encoding.GetEncoding throws for a name it does not know, which lands in the
                // catch below and leaves the shared settings unset.
                _Best2PaySettingInfo.Encoding = System.Text.Encoding.GetEncoding(GlobalHelper._Global.GetSysOptionValue("字符编码", "UTF-8"));
                _Best2PaySettingInfo.LedgerDetail = GlobalHelper._Global.GetSysOptionValue("百汇分账明细", "");

                _Bast2PaySettingInfo = _Best2PaySettingInfo;
            }
            catch (Exception ex)
            {
                // The error is logged but not rethrown, so the type still initialises; only the
                // settings field is left null.
                GlobalHelper._Global.WriterErrorLogToDataBase("Bast2PayHelper", "静态构造错误" + ex.ToString());
            }
        }

        /// <summary>
        /// 综合对外网银商户平台提交订单并支付
        /// </summary>
        /// <param name="sheetNo">订单单号</param>
        /// <param name="subject">订单标题</param>
        /// <param name="amount">订单金额</param>
        /// <param name="attachAmount">附加金额（GF喝水）</param>
        /// <param name="userBarcode">用户的条码</param>
        /// <param name="cashierNo">POS机号（自定义）</param>
        /// <param name="branchNo">门店号（自定义）</param>
        /// <param name="terminalID">终端号（自定义）</param>
        /// <param name="itemString">商品名称</param>
        /// <returns></returns>
        public static W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode,
            string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // Any exception in the steps below is logged and returned as State -1 with the
            // exception text as Desc.
            try
            {
                //判断是否是上海银行时间
                if (GlobalHandler.Func_date.ContainsKey("SHbankTime") || GlobalHandler.Func_date.ContainsKey("bankTime"))
                {
                    // When either cut-off key is present, one matching entry is taken and its
                    // value parsed as a DateTime; once the current time is past it, the order is
                    // rejected with State -1 before anything is signed or sent, and a value that
                    // does not parse throws into the catch.
                    var head = GlobalHandler.Func_date.Where(p => p.Key == "SHbankTime" || p.Key == "bankTime").First();
                    DateTime _dateTime = DateTime.Parse(head.Value);
                    if (DateTime.Now > _dateTime)
                    {
                        return new W82OrderResult { State = -1, Desc = "银行时间提交订单失败" };
                    }
                }

                // Request date in the eight-digit year, month, day form, unlike the dashed form
                // the query and refund methods build.
                string reqDate = DateTime.Now.ToString("yyyyMMdd");
                //补充
                Dictionary<string, string> dirSetOutSheetNoPrm = new Dictionary<string, string>();
                //基础参数
                dirSetOutSheetNoPrm.Add("MerchantID", _Bast2PaySettingInfo.MerchantId);
                dirSetOutSheetNoPrm.Add("BillNo", sheetNo);
                // The gateway amount is in cents: 12.34 + 0.50 gives 12.84, times 100 gives 1284;
                // Convert.ToInt32 rounds a fractional cent to the nearest even value (1234.5
                // becomes 1234), and a total beyond the int range throws OverflowException into
                // the catch.
                dirSetOutSheetNoPrm.Add("Amount", Convert.ToInt32((amount + attachAmount) * 100).ToString());
                dirSetOutSheetNoPrm.Add("ProductName", subject);
                // The customer's scanned barcode is sent in the ProductCode field.
                dirSetOutSheetNoPrm.Add("ProductCode", userBarcode);//扫码支付
                dirSetOutSheetNoPrm.Add("Pager", "Y");//扫码支付

                dirSetOutSheetNoPrm.Add("Date", reqDate);
                dirSetOutSheetNoPrm.Add("Ccy", "CNY");
                dirSetOutSheetNoPrm.Add("Drctn", "1");

                #region 可选参数
                //以下是可选参数
                dirSetOutSheetNoPrm.Add("CashierNo", cashierNo);
                dirSetOutSheetNoPrm.Add("BranchNo", branchNo);
                dirSetOutSheetNoPrm.Add("BranchID", branchNo);
                dirSetOutSheetNoPrm.Add("TerminalID", terminalID);
                dirSetOutSheetNoPrm.Add("ItemString", subject);
                #endregion

                string signStr = "";
                // Keys are sorted with the default string comparer, giving a string such as
                // Amount=1284&BranchID=...&TerminalID=...; SignMsg is added only after signing, so
                // it is never part of the signed text.
                foreach (string key in dirSetOutSheetNoPrm.Keys.OrderBy(p => p))
                {
                    signStr += key + "=" + dirSetOutSheetNoPrm[key] + "&";
                }
                // Strips the trailing '&'; the empty check only guards a dictionary with no
                // entries.
                if (!string.IsNullOrEmpty(signStr))
                {
                    signStr = signStr.Remove(signStr.Length - 1);
                }

                string signMsg = "";
                string message = "";
                // On a signing failure, message carries the reason and the request is not sent.
                if (!SignHelper.sign(signStr, _Bast2PaySettingInfo.Encoding, ref signMsg, ref message))
                {
                    return new W82OrderResult() { State = -1, Desc = message };
                }
                dirSetOutSheetNoPrm.Add("SignMsg", signMsg);

                string _out_str_res = "";
                // Posts the dictionary as JSON to the UniOrder path; when the post reports
                // failure, message holds the reason and control falls through to the State -1
                // return at the end.
                if (ZaldeRix.HttpHelper.Best2PayPostWebRequests(_Bast2PaySettingInfo.BestPayUrl + "/Merchant/UniOrder.ashx", JsonTools.JavaObjectToJson(dirSetOutSheetNoPrm), _Bast2PaySettingInfo.Encoding, ref message, ref _out_str_res, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // A reply that does not deserialise gives null and also falls through to the
                    // State -1 return, with whatever message the post left.
                    Best2PayResultInfo best2PayResultInfo = JsonTools.JavaJsonToObject<Best2PayResultInfo>(_out_str_res);
                    if (best2PayResultInfo != null)
                    {
                        if (best2PayResultInfo.success)
                        {
                            if (best2PayResultInfo.result == null)
                            {
                                return new W82OrderResult() { State = -1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "submit:返回结果为空" : best2PayResultInfo.errorMsg };
                            }
                            else
                            {
                                // Maps tradeStatus to State: UNKNOW gives 2 with a retry hint,
                                // FAIL gives 1, SUCCESS gives 0, any other value gives 4; except
                                // for UNKNOW, Desc joins payResultCode and payResultDesc with a
                                // full-width comma, so two empty fields give just that comma.
                                switch (best2PayResultInfo.result.tradeStatus)
                                {
                                    case "UNKNOW":
                                        // The retry text is used only when payResultCode is empty;
                                        // otherwise payResultDesc is shown, even if it is itself
                                        // empty.
                                        return new W82OrderResult() { State = 2, Desc = String.IsNullOrEmpty(best2PayResultInfo.result.payResultCode) ? "请重试" : best2PayResultInfo.result.payResultDesc };
                                    case "FAIL":
                                        return new W82OrderResult() { State = 1, Desc = (String.IsNullOrEmpty(best2PayResultInfo.result.payResultCode) ? "" : best2PayResultInfo.result.payResultCode) + "，" + (String.IsNullOrEmpty(best2PayResultInfo.result.payResultDesc) ? "" : best2PayResultInfo.result.payResultDesc) };
                                    case "SUCCESS":
                                        return new W82OrderResult() { State = 0, Desc = (String.IsNullOrEmpty(best2PayResultInfo.result.payResultCode) ? "" : best2PayResultInfo.result.payResultCode) + "，" + (String.IsNullOrEmpty(best2PayResultInfo.result.payResultDesc) ? "" : best2PayResultInfo.result.payResultDesc) };
                                    default:
                                        return new W82OrderResult() { State = 4, Desc = (String.IsNullOrEmpty(best2PayResultInfo.result.payResultCode) ? "" : best2PayResultInfo.result.payResultCode) + "，" + (String.IsNullOrEmpty(best2PayResultInfo.result.payResultDesc) ? "" : best2PayResultInfo.result.payResultDesc) };
                                }
                            }
                        }
                        else
                        {
                            // A reply with success false returns State 0 with Desc built from
                            // errorCode and errorMsg.
                            return new W82OrderResult() { State = 0, Desc = best2PayResultInfo.errorCode + "，" + best2PayResultInfo.errorMsg };
                        }
                    }
                }

                // Reached when the post fails or the reply does not deserialise.
                return new W82OrderResult() { State = -1, Desc = message };
            }
            catch (Exception _ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("SubmitOrderAndPay", "发生错误" + _ex.ToString());
                return new W82OrderResult() { State = -1, Desc = _ex.ToString() };
            }
        }

        /// <summary>
        /// 查询直接订单
        /// </summary>
        /// <param name="sheetNo">订单编号</param>
        /// <returns></returns>
        public static W82QueryResult QueryOrder(string sheetNo)
        {
            try
            {
                string reqDate = DateTime.Now.ToString("yyyyMMdd");
                // Derives the order date from the order number: at 15 or more characters,
                // positions 4–7, 8–9 and 10–11 become yyyy-MM-dd; otherwise positions 0–3, 4–5 and
                // 6–7 do. A number shorter than 8 characters throws ArgumentOutOfRangeException
                // and a null one throws NullReferenceException, both returned as State -1.
                if (sheetNo.Length >= 15)
                {
                    reqDate = sheetNo.Substring(4, 4) + "-" + sheetNo.Substring(8, 2) + "-" + sheetNo.Substring(10, 2);
                }
                else
                {
                    reqDate = sheetNo.Substring(0, 4) + "-" + sheetNo.Substring(4, 2) + "-" + sheetNo.Substring(6, 2);
                }

                Dictionary<string, string> dirSetOutSheetNoPrm = new Dictionary<string, string>();
                dirSetOutSheetNoPrm.Add("MerchantID", _Bast2PaySettingInfo.MerchantId);
                dirSetOutSheetNoPrm.Add("BillNo", sheetNo);
                // Sent with a midnight time suffix, so the gateway sees a date such as yyyy-MM-dd
                // 00:00:00.
                dirSetOutSheetNoPrm.Add("Date", reqDate + " 00:00:00");

                string signStr = "";
                // Same sorted key=value signing string as in SubmitOrderAndPay, here over
                // MerchantID, BillNo and Date.
                foreach (string key in dirSetOutSheetNoPrm.Keys.OrderBy(p => p))
                {
                    signStr += key + "=" + dirSetOutSheetNoPrm[key] + "&";
                }
                if (!string.IsNullOrEmpty(signStr))
                {
                    signStr = signStr.Remove(signStr.Length - 1);
                }

                string message = "";
                string signMsg = "";
                if (!SignHelper.sign(signStr, _Bast2PaySettingInfo.Encoding, ref signMsg, ref message))
                {
                    return new W82QueryResult() { State = -1, Desc = message };
                }
                signStr = signStr + "&SignMsg=" + signMsg;
                dirSetOutSheetNoPrm.Add("SignMsg", signMsg);

                string _out_str_res = "";
                // Posts to the UniQuery path; post or parse failure falls through to the State -1
                // return below.
                if (ZaldeRix.HttpHelper.Best2PayPostWebRequests(_Bast2PaySettingInfo.BestPayUrl + "/Merchant/UniQuery.ashx", JsonTools.JavaObjectToJson(dirSetOutSheetNoPrm), _Bast2PaySettingInfo.Encoding, ref message, ref _out_str_res, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Best2PayResultInfo best2PayResultInfo = JsonTools.JavaJsonToObject<Best2PayResultInfo>(_out_str_res);
                    if (best2PayResultInfo != null)
                    {
                        if (best2PayResultInfo.success)
                        {
                            if (best2PayResultInfo.result == null)
                            {
                                return new W82QueryResult() { State = -1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "query:返回结果为空" : best2PayResultInfo.errorMsg };
                            }
                            else
                            {
                                // Maps tradeStatus to State: UNKNOW gives 2, FAIL gives 1, SUCCESS
                                // gives 3, any other value gives -1; Desc prefers the reply's
                                // errorMsg and falls back to a fixed text.
                                switch (best2PayResultInfo.result.tradeStatus)
                                {
                                    case "UNKNOW":
                                        return new W82QueryResult() { State = 2, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "请重试" : best2PayResultInfo.errorMsg };
                                    case "FAIL":
                                        // refundFlag is compared case-insensitively with "true"
                                        // and only selects which fallback text FAIL reports; State
                                        // is 1 either way.
                                        if (!String.IsNullOrEmpty(best2PayResultInfo.result.refundFlag) && best2PayResultInfo.result.refundFlag.ToLower() == "true")
                                        {
                                            return new W82QueryResult() { State = 1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "订单已经成功退款(FAIL)" : best2PayResultInfo.errorMsg };
                                        }
                                        else
                                        {
                                            return new W82QueryResult() { State = 1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "订单支付失败(FAIL)" : best2PayResultInfo.errorMsg };
                                        }
                                    case "SUCCESS":
                                        return new W82QueryResult() { State = 3, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "订单已经成功支付(SUCCESS)" : best2PayResultInfo.errorMsg };
                                    default:
                                        return new W82QueryResult() { State = -1, Desc = "未知订单状态，请重试" };
                                }
                            }
                        }
                        else
                        {
                            // A reply with success false returns State 0 with errorCode and
                            // errorMsg joined.
                            return new W82QueryResult() { State = 0, Desc = best2PayResultInfo.errorCode + "，" + best2PayResultInfo.errorMsg };
                        }
                    }
                }
                return new W82QueryResult() { State = -1, Desc = message };
            }
            catch (Exception _ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("SubmitOrderAndPay", "发生错误" + _ex.ToString());
                return new W82QueryResult() { State = -1, Desc = _ex.ToString() };
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sheetNo">原订单号</param>
        /// <param name="reSheetNo">申请退款单号</param>
        /// <param name="orderAmount">申请退款金额</param>
        /// <returns></returns>
        public static W82RefundResult RefundOrder(string sheetNo, string reSheetNo, decimal orderAmount)
        {
            try
            {
                #region 查询origDt
                string reqDate = DateTime.Now.ToString("yyyyMMdd");
                // Same date derivation from the order number as in QueryOrder, used as OrigDt to
                // tell the gateway when the original order was made.
                if (sheetNo.Length >= 15)
                {
                    reqDate = sheetNo.Substring(4, 4) + "-" + sheetNo.Substring(8, 2) + "-" + sheetNo.Substring(10, 2);
                }
                else
                {
                    reqDate = sheetNo.Substring(0, 4) + "-" + sheetNo.Substring(4, 2) + "-" + sheetNo.Substring(6, 2);
                }
                #endregion
                if (String.IsNullOrEmpty(reSheetNo))
                {
                    // With no refund number given, a new GUID in 32-hex-digit form is used, so
                    // each such call sends a different ReqSN.
                    reSheetNo = Guid.NewGuid().ToString("N");
                }
                // Date carries the day of the refund request, while OrigDt carries the day derived
                // from the original order number.
                string refundDate = DateTime.Now.ToString("yyyyMMdd");

                Dictionary<string, string> dirSetOutSheetNoPrm = new Dictionary<string, string>();
                dirSetOutSheetNoPrm.Add("MerchantID", _Bast2PaySettingInfo.MerchantId);
                dirSetOutSheetNoPrm.Add("BillNo", sheetNo);
                dirSetOutSheetNoPrm.Add("ReqSN", reSheetNo);
                dirSetOutSheetNoPrm.Add("Date", refundDate);//退款请求时间
                // Refund amount in cents with the same rounding and overflow behaviour as the
                // order amount: 5.67 becomes 567.
                dirSetOutSheetNoPrm.Add("ReAmount", Convert.ToInt32(orderAmount * 100).ToString());
                dirSetOutSheetNoPrm.Add("OrigDt", reqDate + " 00:00:00");
                // CashierNo is always the fixed text "3.0" here, whatever terminal the refund
                // comes from.
                dirSetOutSheetNoPrm.Add("CashierNo", "3.0");
                dirSetOutSheetNoPrm.Add("Ccy", "CNY");
                dirSetOutSheetNoPrm.Add("Drctn", "1");
                dirSetOutSheetNoPrm.Add("Pager", "Y");
                string signStr = "";
                foreach (string key in dirSetOutSheetNoPrm.Keys.OrderBy(p => p))
                {
                    signStr += key + "=" + dirSetOutSheetNoPrm[key] + "&";
                }
                if (!string.IsNullOrEmpty(signStr))
                {
                    signStr = signStr.Remove(signStr.Length - 1);
                }

                string signMsg = "";
                string message = "";
                if (!SignHelper.sign(signStr, _Bast2PaySettingInfo.Encoding, ref signMsg, ref message))
                {
                    return new W82RefundResult() { State = -1, Desc = message };
                }

                dirSetOutSheetNoPrm.Add("SignMsg", signMsg);

                string _out_str_res = "";
                // Posts to the UniRefund path; post or parse failure falls through to the State -1
                // return below.
                if (ZaldeRix.HttpHelper.Best2PayPostWebRequests(_Bast2PaySettingInfo.BestPayUrl + "/Merchant/UniRefund.ashx", JsonTools.JavaObjectToJson(dirSetOutSheetNoPrm), _Bast2PaySettingInfo.Encoding, ref message, ref _out_str_res, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Best2PayResultInfo best2PayResultInfo = JsonTools.JavaJsonToObject<Best2PayResultInfo>(_out_str_res);
                    if (best2PayResultInfo != null)
                    {
                        // Only the reply's success flag is read: true gives State 1 and false
                        // gives State 0, both with errorCode and errorMsg in Desc; the result
                        // object is not inspected.
                        if (best2PayResultInfo.success)
                        {
                            return new W82RefundResult() { State = 1, Desc = best2PayResultInfo.errorCode + "，" + best2PayResultInfo.errorMsg };
                        }
                        else
                        {
                            return new W82RefundResult() { State = 0, Desc = best2PayResultInfo.errorCode + "，" + best2PayResultInfo.errorMsg };
                        }
                    }
                }
                return new W82RefundResult() { State = -1, Desc = message };
            }
            catch (Exception _ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("RefundOrder", "发生错误" + _ex.ToString());
                return new W82RefundResult() { State = -1, Desc = _ex.ToString() };
            }
        }

        /// <summary>
        /// 查询退款功能，(不在百汇单)
        /// </summary>
        /// <param name="sheetNo">原订单单号</param>
        /// <returns></returns>
        public static W82QueryResult QueryRefoundOrder(string sheetNo)
        {
            try
            {
                string reqDate = "";
                #region 查询origDt
                // Same date derivation from the order number as in QueryOrder, but OrigDt is sent
                // without the midnight time suffix.
                if (sheetNo.Length >= 15)
                {
                    reqDate = sheetNo.Substring(4, 4) + "-" + sheetNo.Substring(8, 2) + "-" + sheetNo.Substring(10, 2);
                }
                else
                {
                    reqDate = sheetNo.Substring(0, 4) + "-" + sheetNo.Substring(4, 2) + "-" + sheetNo.Substring(6, 2);
                }
                #endregion

                Dictionary<string, string> dirSetOutSheetNoPrm = new Dictionary<string, string>();
                dirSetOutSheetNoPrm.Add("MerchantID", _Bast2PaySettingInfo.MerchantId);
                // ReqSN, the field that RefundOrder fills with the refund request number, is set
                // here from the number passed in.
                dirSetOutSheetNoPrm.Add("ReqSN", sheetNo);
                dirSetOutSheetNoPrm.Add("OrigDt", reqDate);
                string signStr = "";
                foreach (string key in dirSetOutSheetNoPrm.Keys.OrderBy(p => p))
                {
                    signStr += key + "=" + dirSetOutSheetNoPrm[key] + "&";
                }
                if (!string.IsNullOrEmpty(signStr))
                {
                    signStr = signStr.Remove(signStr.Length - 1);
                }

                string message = "";
                string signMsg = "";
                if (!SignHelper.sign(signStr, _Bast2PaySettingInfo.Encoding, ref signMsg, ref message))
                {
                    return new W82QueryResult() { State = -1, Desc = message };
                }
                dirSetOutSheetNoPrm.Add("SignMsg", signMsg);

                string _out_str_res = "";
                // Posts to the UniQueryBack path; post or parse failure falls through to the State
                // -1 return below.
                if (ZaldeRix.HttpHelper.Best2PayPostWebRequests(_Bast2PaySettingInfo.BestPayUrl + "/Merchant/UniQueryBack.ashx", JsonTools.JavaObjectToJson(dirSetOutSheetNoPrm), _Bast2PaySettingInfo.Encoding, ref message, ref _out_str_res, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // Deserialised into BestPayResultInfo rather than Best2PayResultInfo, because
                    // this reply's status is read from transStatus.
                    BestPayResultInfo best2PayResultInfo = JsonTools.JavaJsonToObject<BestPayResultInfo>(_out_str_res);
                    if (best2PayResultInfo != null)
                    {
                        if (best2PayResultInfo.success)
                        {
                            if (best2PayResultInfo.result == null)
                            {
                                return new W82QueryResult() { State = -1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "query:返回结果为空" : best2PayResultInfo.errorMsg };
                            }
                            else
                            {
                                // Maps transStatus to State: IP gives 2, FA gives 1, HU gives 3,
                                // SU gives 5, any other value gives -1; Desc prefers errorMsg and
                                // falls back to a fixed text.
                                switch (best2PayResultInfo.result.transStatus)
                                {
                                    case "IP":
                                        return new W82QueryResult() { State = 2, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "请重试" : best2PayResultInfo.errorMsg };
                                    case "FA":
                                        return new W82QueryResult() { State = 1, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "订单支付失败(FAIL)" : best2PayResultInfo.errorMsg };
                                    case "HU":
                                        return new W82QueryResult() { State = 3, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "订单已经成功支付(SUCCESS)" : best2PayResultInfo.errorMsg };
                                    case "SU":
                                        return new W82QueryResult() { State = 5, Desc = String.IsNullOrEmpty(best2PayResultInfo.errorMsg) ? "退款成功" : best2PayResultInfo.errorMsg };
                                    default:
                                        return new W82QueryResult() { State = -1, Desc = "未知订单状态，请重试" };
                                }
                            }
                        }
                        else
                        {
                            // A reply with success false returns State 0 with errorCode and
                            // errorMsg joined.
                            return new W82QueryResult() { State = 0, Desc = best2PayResultInfo.errorCode + "，" + best2PayResultInfo.errorMsg };
                        }
                    }
                }
                return new W82QueryResult() { State = -1, Desc = message };
            }
            catch (Exception _ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("QueryRefoundOrder", "发生错误" + _ex.ToString());
                return new W82QueryResult() { State = -1, Desc = _ex.ToString() };
            }
        }

        /// <summary>
        /// Turns the ledger option, entries of name:percent separated by '|', into comma-joined
        /// name:share pairs, where share is percent × amount / 100: "A:30|B:70" with amount 200
        /// gives "A:60,B:140". An empty option gives an empty string, and any entry without ':' or
        /// with a non-integer percent, including an empty entry from a trailing '|', throws and
        /// makes the whole result empty.
        /// </summary>
        private static string GetLedgerDetail(decimal amount)
        {
            try
            {
                StringBuilder _ret_se = new StringBuilder();
                if (!String.IsNullOrEmpty(_Bast2PaySettingInfo.LedgerDetail))
                {
                    string[] _se = _Bast2PaySettingInfo.LedgerDetail.Split('|');
                    for (int k = 0; k < _se.Length; k++)
                    {
                        string[] _se1 = _se[k].Split(':');
                        // The first pair is written without a leading comma, and every later pair
                        // is prefixed with one.
                        if (_ret_se.Length == 0)
                        {
                            _ret_se.Append(_se1[0] + ":" + (int.Parse(_se1[1]) * amount / 100).ToString());
                            continue;
                        }
                        _ret_se.Append("," + _se1[0] + ":" + (int.Parse(_se1[1]) * amount / 100).ToString());
                    }
                }

                return _ret_se.ToString();
            }
            catch (Exception er)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("GetLedgerDetail", "发生错误" + er.ToString());
                // On any parse error the failure is logged and an empty string is returned instead
                // of a partial list.
                return "";
            }
        }
    }
}
