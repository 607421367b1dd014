/*
 * Builds signed XML requests for a payment gateway and reads its answers. The calls cover paying
 * an order by scanned user barcode, querying, refunding and reversing it, and fetching an
 * order-detail report for a date. Each public method fills a dictionary with timestamps, merchant
 * and channel settings from Config._UMPaySettingInfo and an operation code under
 * "submitOrderAndPayCode". It signs the key-sorted "key=value" text through SignUtil.sign, adds
 * that as "sign", and posts the key-sorted XML form. Parsed replies are mapped to
 * W82OrderResultState cast to int, while a failed post or any exception yields State -1 with error
 * text in Desc. All members are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication.Core;
using System.Xml;
using ZaldeRix;
using Tiger.Alipay.Trade;
using LitJson;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    public class OtherUMPayHelper
    {
        #region Private Method
        /// <summary>
        /// Joins the parameters, sorted by key with the default string comparer, as "key=value"
        /// pairs separated by "&amp;" with no leading separator; e.g. {b=2, a=1} gives
        /// "a=1&amp;b=2". Values are written through their ToString form, so an int amount appears
        /// as plain digits. An empty dictionary gives "".
        /// </summary>
        private static string GetSignStr(Dictionary<string, object> parms)
        {
            var sortParms = parms.OrderBy(objDic => objDic.Key);
            string signStr = "";
            foreach (var kvp in sortParms)
            {
                if (!string.IsNullOrEmpty(signStr))
                    signStr += "&";
                signStr += kvp.Key + "=" + kvp.Value;
            }
            return signStr;
        }

        /// <summary>
        /// Writes each parameter, in the same key order as the sign text, as an element named by
        /// its key inside an &lt;xml&gt; root; e.g. {a=1, b=2} gives
        /// "&lt;xml&gt;&lt;a&gt;1&lt;/a&gt;&lt;b&gt;2&lt;/b&gt;&lt;/xml&gt;". Values are
        /// concatenated as their raw text.
        /// </summary>
        private static string GetParmStr(Dictionary<string, object> parms)
        {
            var sortParms = parms.OrderBy(objDic => objDic.Key);
            string parmStr = "";
            foreach (var kvp in sortParms)
            {
                parmStr += "<" + kvp.Key + ">" + kvp.Value + "</" + kvp.Key + ">";
            }
            return "<xml>" + parmStr + "</xml>";
        }
        #endregion

        #region Public Mehod
        /// <summary>
        /// Posts one pay request and maps the reply to Paid, Paying or NotPaid in State, or to -1
        /// when the post fails or anything throws, so callers get a result object rather than an
        /// exception.
        /// </summary>
        public static W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            string orderInfo = "";
            string wwwOrderResult = "";

            W82OrderResult result;
            try
            {
                // One clock read feeds every time field, so timeStamp, reqDate, resTime and
                // resDate always agree even if the call runs across a second or day boundary.
                var now = DateTime.Now;
                var paymentParms = new Dictionary<string, object>();

                paymentParms.Add("timeStamp", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("reqDate", now.ToString("yyyyMMdd"));
                paymentParms.Add("submitOrderAndPayCode", Config._UMPaySettingInfo.SubmitOrderPayCode);

                paymentParms.Add("applyUser", Config._UMPaySettingInfo.MerchantId);
                paymentParms.Add("resTime", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("resDate", now.ToString("yyyyMMdd"));
                // Converts the amount to the smallest currency unit, e.g. 12.34 becomes 1234;
                // Convert.ToInt32 on a decimal rounds halves to even, so 0.125 gives 12, and a
                // result beyond the int range throws OverflowException, which the catch below
                // turns into State -1.
                paymentParms.Add("payAmnt", Convert.ToInt32(amount * 100));
                paymentParms.Add("reserve1", "0");
                paymentParms.Add("channel", Config._UMPaySettingInfo.Channel);
                paymentParms.Add("reserve2", "0");
                paymentParms.Add("reserve3", "1");
                paymentParms.Add("sheetId", sheetNo);
                paymentParms.Add("itemString", itemString);
                paymentParms.Add("waitTime", Config._UMPaySettingInfo.WaitTime);
                paymentParms.Add("reserve4", "1");
                paymentParms.Add("reserve5", "0");
                paymentParms.Add("userBarcode", userBarcode);
                paymentParms.Add("reserve6", "0");
                // The sign must be added after every other key, because GetSignStr reads the
                // dictionary as it stands now; a key added after this line would be posted but not
                // covered by the signature.
                paymentParms.Add("sign", SignUtil.sign(GetSignStr(paymentParms)));

                // On a true return the reply body is read from orderInfo; on false, wwwOrderResult
                // becomes Desc unchanged.
                if (ZaldeRix.HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(paymentParms), Config._UMPaySettingInfo.Encoding, ref wwwOrderResult, ref orderInfo, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the reply are not
                    // fetched while loading.
                    doc.XmlResolver = null;
                    doc.LoadXml(orderInfo);
                    // If the reply has no retailPayment root, node is null; GetXmlNodeValue then
                    // catches the null reference and returns exception text, so the state falls
                    // through to NotPaid instead of throwing here.
                    var node = doc.SelectSingleNode("/retailPayment");

                    var stateRetailPayment = GetXmlNodeValue("stateRetailPayment", node);
                    var errorCodeDesc = GetXmlNodeValue("errorCodeDesc", node);
                    W82OrderResultState state = W82OrderResultState.NotPaid;
                    // Case-sensitive mapping: "success" gives Paid, "paying" or "waitPay" give
                    // Paying, and any other text, including exception text from GetXmlNodeValue,
                    // gives NotPaid.
                    if (stateRetailPayment.Equals("success"))
                    {
                        state = W82OrderResultState.Paid;
                    }
                    else if (stateRetailPayment == "paying" || stateRetailPayment == "waitPay")
                    {
                        state = W82OrderResultState.Paying;
                    }
                    else
                    {
                        state = W82OrderResultState.NotPaid;
                    }
                    // Desc keeps both gateway fields joined by a comma, e.g. "success," when
                    // errorCodeDesc is empty.
                    result = new W82OrderResult()
                    {
                        Desc = stateRetailPayment + "," + errorCodeDesc,
                        State = (int)state
                    };
                }
                else
                {
                    // -1 marks that no gateway answer was parsed, keeping it apart from the enum
                    // states set above.
                    result = new W82OrderResult()
                    {
                        State = -1,
                        Desc = wwwOrderResult
                    };
                }
            }
            catch (Exception ex)
            {
                // The full exception text is both logged to the database and returned in Desc.
                GlobalHelper._Global.WriterErrorLogToDataBase("W82支付", "支付出现异常：" + ex.ToString());
                result = new W82OrderResult()
                {
                    State = -1,
                    Desc = ex.ToString()
                };
            }
            return result;
        }

        /// <summary>
        /// Returns the InnerXml of the first match of nodeName, taken as an XPath relative to node;
        /// InnerXml keeps markup and entity escapes, so a value containing "&amp;" comes back as
        /// "&amp;amp;". A missing element, a null node or a non-string name is caught, and the
        /// exception text is returned instead, which never equals the state strings callers compare
        /// against.
        /// </summary>
        private static string GetXmlNodeValue(object nodeName, object node)
        {
            try
            {
                return ((XmlNode)node).SelectSingleNode((string)nodeName).InnerXml;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary>
        /// Asks the gateway for the state of the order identified by sheetId, using QueryOrderCode
        /// under the same operation key as the pay call.
        /// </summary>
        public static W82QueryResult QueryOrder(string sheetNo)
        {
            string orderInfo = "";
            string wwwOrderResult = "";
            W82QueryResult result;
            try
            {
                DateTime now = DateTime.Now;
                Dictionary<string, object> paymentParms = new Dictionary<string, object>();
                paymentParms.Add("timeStamp", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("reqDate", now.ToString("yyyyMMdd"));
                paymentParms.Add("submitOrderAndPayCode", Config._UMPaySettingInfo.QueryOrderCode);
                paymentParms.Add("applyUser", Config._UMPaySettingInfo.MerchantId);
                paymentParms.Add("channel", Config._UMPaySettingInfo.Channel);
                paymentParms.Add("sheetId", sheetNo);

                paymentParms.Add("resTime", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("resDate", now.ToString("yyyyMMdd"));

                paymentParms.Add("sign", SignUtil.sign(GetSignStr(paymentParms)));

                // Same transport rule as the pay call: orderInfo is parsed on success,
                // wwwOrderResult becomes Desc otherwise.
                if (ZaldeRix.HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(paymentParms), Config._UMPaySettingInfo.Encoding, ref wwwOrderResult, ref orderInfo, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    W82OrderResultState state;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(orderInfo);
                    var node = doc.SelectSingleNode("/retailPayment");
                    string stateRetailPayment = GetXmlNodeValue("stateRetailPayment", node);
                    string errorCodeDesc = GetXmlNodeValue("errorCodeDesc", node);
                    // Only "success" can yield Paid; unlike SubmitOrderAndPay, "paying" or
                    // "waitPay" here map to NotPaid.
                    if (stateRetailPayment == "success")
                    {
                        state = W82OrderResultState.Paid;
                        // A successful query whose payState is "processing" is downgraded to
                        // Paying; any other payState, or exception text from a missing element,
                        // keeps Paid.
                        if (GetXmlNodeValue("payState", node) == "processing")
                        {
                            state = W82OrderResultState.Paying;
                        }
                    }
                    else
                    {
                        state = W82OrderResultState.NotPaid;
                    }
                    result = new W82QueryResult()
                    {
                        Desc = stateRetailPayment + "," + errorCodeDesc,
                        State = (int)state
                    };
                }
                else
                {
                    result = new W82QueryResult
                    {
                        State = -1,
                        Desc = wwwOrderResult
                    };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("W82支付", "查询支付结果出现异常：" + ex.ToString());
                result = new W82QueryResult()
                {
                    State = -1,
                    Desc = ex.ToString()
                };
            }
            return result;
        }

        /// <summary>
        /// Requests a refund of orderAmount for sheetNo and maps a "success" reply to Paid,
        /// anything else to NotPaid, reusing the payment enum for the refund outcome.
        /// </summary>
        public static W82RefundResult RefundOrder(string sheetNo, decimal orderAmount)
        {
            string orderInfo = "";
            string wwwOrderResult = "";
            W82RefundResult result;
            try
            {
                DateTime now = DateTime.Now;
                Dictionary<string, object> paymentParms = new Dictionary<string, object>();
                paymentParms.Add("timeStamp", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("reqDate", now.ToString("yyyyMMdd"));
                paymentParms.Add("submitOrderAndPayCode", Config._UMPaySettingInfo.RefundOrderCode);
                paymentParms.Add("applyUser", Config._UMPaySettingInfo.MerchantId);
                paymentParms.Add("channel", Config._UMPaySettingInfo.Channel);
                paymentParms.Add("sheetId", sheetNo);

                paymentParms.Add("resTime", now.ToString("yyyyMMddHHmmss"));
                // Unlike the other calls, resDate is taken from sheetNo characters 4 to 9 rather
                // than from the clock; e.g. "XXXX123456YY" gives "123456". A sheetNo shorter than
                // 10 characters throws ArgumentOutOfRangeException, caught below as State -1.
                paymentParms.Add("resDate", sheetNo.Substring(4, 6));

                // Same conversion as payAmnt, so 5.50 is sent as 550 with the same rounding and
                // overflow behaviour.
                paymentParms.Add("backPayAmnt", Convert.ToInt32(orderAmount * 100));

                // A new Guid without dashes gives 32 hex digits, so each call, including a retry
                // of the same refund, carries a different reqNo.
                paymentParms.Add("reqNo", System.Guid.NewGuid().ToString().Replace("-", ""));

                paymentParms.Add("backPayFlag", "Y");
                paymentParms.Add("sign", SignUtil.sign(GetSignStr(paymentParms)));

                if (ZaldeRix.HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(paymentParms), Config._UMPaySettingInfo.Encoding, ref wwwOrderResult, ref orderInfo, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    W82OrderResultState state;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(orderInfo);
                    var node = doc.SelectSingleNode("/retailPayment");
                    string stateRetailPayment = GetXmlNodeValue("stateRetailPayment", node);
                    string errorCodeDesc = GetXmlNodeValue("errorCodeDesc", node);
                    // Paid here means the gateway accepted the refund; any other reply, including
                    // exception text, is NotPaid.
                    if (stateRetailPayment == "success")
                    {
                        state = W82OrderResultState.Paid;
                    }
                    else
                    {
                        state = W82OrderResultState.NotPaid;
                    }
                    result = new W82RefundResult()
                    {
                        Desc = stateRetailPayment + "," + errorCodeDesc,
                        State = (int)state
                    };
                }
                else
                {
                    result = new W82RefundResult()
                    {
                        State = -1,
                        Desc = wwwOrderResult
                    };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("W82支付", "退款出现异常：" + ex.ToString());
                result = new W82RefundResult()
                {
                    State = -1,
                    Desc = ex.ToString()
                };
            }
            return result;
        }

        /// <summary>
        /// Asks the gateway to cancel the order identified by sheetId with today's date as
        /// cancelDate; the reply is mapped like a refund, "success" to Paid and anything else to
        /// NotPaid.
        /// </summary>
        public static W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            string orderInfo = "";
            string wwwOrderResult = "";
            W82RefundResult result;
            try
            {
                var now = DateTime.Now;
                var paymentParms = new Dictionary<string, object>();

                paymentParms.Add("timeStamp", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("reqDate", now.ToString("yyyyMMdd"));
                paymentParms.Add("submitOrderAndPayCode", Config._UMPaySettingInfo.ReverseOrderCode);
                paymentParms.Add("applyUser", Config._UMPaySettingInfo.MerchantId);
                paymentParms.Add("channel", Config._UMPaySettingInfo.Channel);
                paymentParms.Add("sheetId", sheetNo);
                paymentParms.Add("cancelDate", now.ToString("yyyyMMdd"));

                paymentParms.Add("resTime", now.ToString("yyyyMMddHHmmss"));

                paymentParms.Add("sign", SignUtil.sign(GetSignStr(paymentParms)));

                // Transport handling matches the other calls: parse orderInfo on success,
                // otherwise return wwwOrderResult with State -1.
                if (ZaldeRix.HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(paymentParms), Config._UMPaySettingInfo.Encoding, ref wwwOrderResult, ref orderInfo, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    W82OrderResultState state;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(orderInfo);
                    var node = doc.SelectSingleNode("/retailPayment");
                    string stateRetailPayment = GetXmlNodeValue("stateRetailPayment", node);
                    string errorCodeDesc = GetXmlNodeValue("errorCodeDesc", node);
                    if (stateRetailPayment == "success")
                    {
                        state = W82OrderResultState.Paid;
                    }
                    else
                    {
                        state = W82OrderResultState.NotPaid;
                    }
                    result = new W82RefundResult()
                    {
                        Desc = stateRetailPayment + "," + errorCodeDesc,
                        State = (int)state
                    };
                }
                else
                {
                    result = new W82RefundResult()
                    {
                        State = -1,
                        Desc = wwwOrderResult
                    };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("W82支付", "撤单出现异常：" + ex.ToString());
                result = new W82RefundResult()
                {
                    State = -1,
                    Desc = ex.ToString()
                };
            }
            return result;
        }

        /// <summary>
        /// Fetches the gateway's order-detail report for orderDate, which is sent unchanged, so its
        /// format is up to the caller. The literal operation code "getOrderDetail" is used and the
        /// request goes to GetDetailUrl instead of MainUrl.
        /// </summary>
        public static W82RefundResult UMPayGetOrderDetail(string orderDate)
        {
            string result = "";
            string strResult = "";
            W82RefundResult refundResult;
            try
            {
                var now = DateTime.Now;
                var paymentParms = new Dictionary<string, object>();

                paymentParms.Add("timeStamp", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("reqDate", now.ToString("yyyyMMdd"));
                paymentParms.Add("resTime", now.ToString("yyyyMMddHHmmss"));
                paymentParms.Add("applyUser", Config._UMPaySettingInfo.MerchantId);
                paymentParms.Add("channel", Config._UMPaySettingInfo.Channel);
                paymentParms.Add("orderDate", orderDate);
                paymentParms.Add("submitOrderAndPayCode", "getOrderDetail");
                paymentParms.Add("sign", SignUtil.sign(GetSignStr(paymentParms)));
                // Here result receives the failure text and strResult the reply body, matching the
                // ref order used by the other calls.
                if (ZaldeRix.HttpHelper.PostWebRequest(Config._UMPaySettingInfo.GetDetailUrl, GetParmStr(paymentParms), Config._UMPaySettingInfo.Encoding, ref result, ref strResult, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // State 1 only means the post succeeded; the reply is not parsed, so no
                    // gateway state is checked.
                    refundResult = new W82RefundResult()
                    {
                        State = 1
                    };
                    // The raw reply body is handed back in Desc for the caller to interpret.
                    refundResult.Desc = strResult;
                }
                else
                {
                    refundResult = new W82RefundResult()
                    {
                        State = -1,
                        Desc = result
                    };
                }
            }
            catch (Exception ex)
            {
                // As in the other calls, the exception is logged to the database and its full text
                // returned in Desc with State -1.
                GlobalHelper._Global.WriterErrorLogToDataBase("W82支付", "查询失败退款明细出现异常：" + ex.ToString());
                refundResult = new W82RefundResult()
                {
                    State = -1,
                    Desc = ex.ToString()
                };
            }
            return refundResult;
        }
        #endregion
    }
}
