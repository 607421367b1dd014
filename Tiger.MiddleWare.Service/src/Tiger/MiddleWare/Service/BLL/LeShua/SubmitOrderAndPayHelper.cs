/*
 * Sends payment, order-query, refund and refund-query requests to a payment gateway's
 * /mch/trustPay endpoint under Config.NetWork and turns each XML reply into a W82OrderResult,
 * W82QueryResult or W82RefundResult. Each method fills a dictionary of parameters, joins the keys
 * in sorted order as key=value pairs separated by "&", and posts the text through
 * ZaldeRix.HttpHelper. All methods except JsapiPay append a "&key=" signature: an uppercase MD5
 * over the joined text plus GlobalHandler.GetPayConfig().leshua_key. Each reply is parsed into a
 * sorted dictionary and its gateway_response signature is checked the same way. Then respcd,
 * ac_proc and status decide the State. Shared state comes from Config, GlobalHandler.Func_date and
 * GlobalHelper._Global, which receives pay and error logs, and Config.DoMainTest is told whether
 * each post went through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.NewHandler;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using System.ServiceModel.Web;
using Tiger.MiddleWare.Service;

namespace Tiger.MiddleWare.Service.BLL.LeShua
{
    /// <summary>
    /// Stateless container of static methods plus two private item shapes used only by Pay; every
    /// method rebuilds its parameters, signature and parsing locally, so changing the signing or
    /// verification rules means editing each method's own copy of that code.
    /// </summary>
    public class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// Places a payment with a customer barcode. It checks the configured business cut-off
        /// times, builds and signs an ENTERPRISEPAY request, and can attach goods details chosen by
        /// the barcode's first two digits. It then posts the request, logs the exchange, verifies
        /// the reply signature and maps the reply's status to State. Any exception, whether from
        /// parsing times, JSON, the post or missing reply keys, is caught at the end, logged and
        /// returned as State -1 with the exception message. requestNumber is not read.
        /// </summary>
        public static Tiger.Alipay.Trade.W82OrderResult Pay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString, int requestNumber = 1)
        {
            DateTime now = DateTime.Now;
            now.ToString("yyyyMMddHHmmss");

            // Everything below, including the inner rethrow after a failed post, ends up in the
            // single catch at the bottom, so callers get a result object rather than an exception.
            try
            {
                //营业时间判断 
                if ((GlobalHandler.Func_date.ContainsKey("code_ch1") || GlobalHandler.Func_date.ContainsKey("code_c")))
                {
                    // The cut-off applies when Func_date holds either "code_ch1" or "code_c";
                    // First takes whichever matching entry the dictionary enumerates first, so
                    // when both keys exist only one of their values is used.
                    var hand = GlobalHandler.Func_date.Where(t => t.Key == "code_ch1" || t.Key == "code_c").First();

                    var end_time = hand.Value;

                    // DateTime.Parse must accept the stored value or a FormatException drops to
                    // the outer catch and the payment fails with State -1. For example, a stored
                    // "22:00" parses to today at 22:00, so a call at 22:05 returns the
                    // closed-for-business result and sends no request.
                    if (DateTime.Now > DateTime.Parse(end_time))
                    {
                        return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "营业时间已过,暂停付款业务" };
                    }
                }

                // A second cut-off applies only to barcodes longer than three characters that
                // start with "134", and only when "code_lsp1" is configured. Null or short
                // barcodes skip it and never reach Substring.
                if (GlobalHandler.Func_date.ContainsKey("code_lsp1") && !string.IsNullOrEmpty(userBarcode) && userBarcode.Length > 3 && userBarcode.Substring(0, 3) == "134")
                {
                    // The cut-off time comes from the first entry keyed "code_ch1" or "code_lsp1",
                    // so when both keys exist the value used depends on enumeration order rather
                    // than on the "code_lsp1" check above.
                    var hand = GlobalHandler.Func_date.Where(t => t.Key == "code_ch1" || t.Key == "code_lsp1").First();

                    var end_time = hand.Value;

                    // Same rule as the general check: a value that fails to parse throws to the
                    // outer catch, and a time already passed returns State -1 before any request
                    // is built.
                    if (DateTime.Now > DateTime.Parse(end_time))
                    {
                        return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "营业时间已过,暂停付款业务" };
                    }

                }


                // Request parameters keyed by the gateway's field names. Dictionary.Add throws on
                // a repeated key, so each field may be added only once in any branch path.
                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "ENTERPRISEPAY");
                paramPreList.Add("auth_code", userBarcode);
                // The merchant number is looked up per branch, so the same call can charge
                // different merchants depending on branchNo.
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                // sheetNo is trimmed here, so a null sheetNo throws a NullReferenceException that
                // the outer catch turns into State -1.
                paramPreList.Add("sheet_no", sheetNo.Trim());
                // Converts yuan to whole fen by multiplying by 100 and truncating, not rounding:
                // 12.345 becomes 1234.5 and then 1234. A decimal whose cents exceed int range
                // throws an OverflowException on this explicit cast, which ends in State -1.
                paramPreList.Add("total_amount", ((int)(amount * 100)).ToString());
                // The subject is concatenated unescaped into the key=value&key=value text, so "&"
                // and "=" are removed along with several field-name substrings. Replacements run
                // in order and can cascade: "na&me" loses its "&" to become "name", which is then
                // removed entirely, and "Milk&Bread=2" becomes "MilkBread2".
                paramPreList.Add("subject", subject.Replace("subject", "").Replace("&", "").Replace("goods_detail", "").Replace("name", "").Replace("operator_id", "").Replace("subject", "").Replace("total_amount", "").Replace("transcode", "").Replace("body", "").Replace("=", ""));
                paramPreList.Add("branch_id", branchNo.Trim());
                paramPreList.Add("pos_id", terminalID.Trim());
                // branchNo is sent a second time without Trim, so "01 " yields branch_id "01" but
                // leshua_branch_no "01 "; both values enter the signature.
                paramPreList.Add("leshua_branch_no",branchNo);

                // Goods detail is attached only when Config.NoUploadItem is false and an item
                // string was supplied; otherwise the request has no goods_detail field at all.
                if (!Config.NoUploadItem && !string.IsNullOrEmpty(itemString))
                {
                    // Strips the same separator characters and field-name substrings as the
                    // subject, because the item JSON also goes into the unescaped signed text. A
                    // JSON property called "name" loses that text too, which the deserializers
                    // below then see.
                    itemString = itemString.Replace("&", "").Replace("goods_detail", "").Replace("name", "").Replace("operator_id", "").Replace("subject", "").Replace("total_amount", "").Replace("transcode", "").Replace("body", "").Replace("=", "");
                    // The barcode's first two characters choose the goods_detail format; a barcode
                    // shorter than two characters throws here and fails the payment through the
                    // outer catch. Prefixes not listed below add no goods_detail.
                    string key = userBarcode.Substring(0, 2);
                    switch (key)
                    {
                        case "25":
                        case "26":
                        case "27":
                        case "28":
                        case "29":
                        case "30":
                            // Prefixes 25 to 30 expect itemString to be a JSON array matching the
                            // private item class; malformed JSON throws to the outer catch.
                            List<item> dataItemArrayList = ZaldeRix.JsonTools.JavaJsonToObject<List<item>>(itemString);
                            List<object> itemArrayList = new List<object>();
                            foreach (item item in dataItemArrayList)
                            {
                                // Price is passed through as the original string, while quantity
                                // is parsed with double.Parse, which follows the current culture,
                                // and rounded with .NET's default to-even rule: "2.5" becomes 2
                                // and "3.5" becomes 4.
                                itemArrayList.Add(new { goods_id = item.goods_id, goods_name = item.goods_name, price = item.price.ToString(), quantity = (int)Math.Round(double.Parse(item.quantity), 0) });
                            }
                            // For these prefixes the array is wrapped in an object, giving
                            // {"goods_detail":[...]} as the field value.
                            paramPreList.Add("goods_detail", JsonTools.JavaObjectToJson(new { goods_detail = itemArrayList }));
                            break;
                        case "10":
                        case "11":
                        case "12":
                        case "13":
                        case "14":
                        case "15":
                            // Prefixes 10 to 15 parse the same item JSON but convert price into
                            // integer fen, as new_item expects.
                            List<item> dataArrayList = ZaldeRix.JsonTools.JavaJsonToObject<List<item>>(itemString);
                            List<new_item> newItemArrayList = new List<new_item>();
                            foreach (item item in dataArrayList)
                            {
                                // Price "1.5" becomes 150 and "0.125" becomes 12.5, rounded to
                                // even as 12. Quantity is rounded the same way as for the other
                                // prefix group, and both parses follow the current culture's
                                // number format.
                                newItemArrayList.Add(new new_item { goods_id = item.goods_id, goods_name = item.goods_name, price = (int)Math.Round(double.Parse(item.price) * 100, 0), quantity = (int)Math.Round(double.Parse(item.quantity), 0) });
                            }
                            // Unlike the 25 to 30 branch, this sends a bare JSON array with no
                            // wrapping object.
                            paramPreList.Add("goods_detail", JsonTools.JavaObjectToJson(newItemArrayList));
                            break;
                        case "62":
                            // Prefix 62 sends the stripped item text unparsed, only bracketed:
                            // "{...},{...}" becomes "[{...},{...}]", so the caller must supply
                            // comma-separated objects.
                            paramPreList.Add("goods_detail", "[" + itemString + "]");
                            break;
                    }
                }
                // A fresh 32-hex-digit GUID with no hyphens is added before joining, so it is
                // covered by the signature and differs on every call, including retries of the
                // same sheet.
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));
                string str = "";
                // Keys are joined in OrderBy order with no URL encoding. For example,
                // {transcode=X, id=abc} becomes "id=abc&transcode=X". The gateway must rebuild the
                // same sorted text for the signature to match.
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }
                // The signature is an MD5 over the joined text with leshua_key appended directly,
                // with no separator, uppercased and added as a final "&key=" pair that is not
                // itself part of the signed text.
                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";
                // Captured before the post so the pay log can show how long the gateway took to
                // answer.
                DateTime before_send = DateTime.Now;
                try
                {
                    // res is filled through the ref parameter; it stays "" if the helper returns
                    // without writing a body.
                    ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                    // Tells Config.DoMainTest that the post completed, independent of what the
                    // reply says.
                    Config.DoMainTest(true);
                }
                catch (Exception exception)
                {
                    // Reports the failed post and rethrows, so the outer catch still logs the
                    // error and returns State -1.
                    Config.DoMainTest(false);
                    throw exception;
                }

                // An empty body is treated as a failed payment without being logged to the pay
                // log.
                if (string.IsNullOrEmpty(res))
                {
                    return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "付款失败" };
                }
                else
                {
                    // Records the send and receive times, the sheet number, the full signed
                    // request and the raw reply before any parsing, so failures in later steps
                    // still leave the exchange on record.
                    GlobalHelper._Global.WriterPayLogToDataBase("来赊配支付发送时间:" + before_send.ToString("yyyy-MM-dd HH:mm:ss") + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ",sheetNo:" + sheetNo + ",向来赊配发起付款请求:" + str + ",付款", res);
                    // The reply is XML, parsed into a SortedDictionary; a reply that does not
                    // parse throws to the outer catch.
                    SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                    str = "";
                    // Rebuilds the text the gateway signed: every reply field except the
                    // signature, header and respcd, sorted and joined as key=value pairs with "&",
                    // with values rendered through ToString.
                    foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                    {
                        // gateway_response is the signature itself, so it must be left out; header
                        // and respcd are also excluded even though respcd is read below.
                        if (item == "gateway_response" || item == "header" || item == "respcd")
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(str))
                        {
                            str = str + "&";
                        }
                        str = str + item + "=" + dataObjectDic[item];
                    }

                    //加签
                    if (!dataObjectDic.ContainsKey("gateway_response"))
                    {
                        // A reply with no signature field is rejected as State -1, with the whole
                        // parsed reply serialized to JSON as the description.
                        return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                    }
                    else
                    {
                        // Recomputes MD5(text + leshua_key) in uppercase and compares it exactly
                        // with gateway_response, so a lowercase signature from the gateway would
                        // not match.
                        if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                        {
                            // A mismatch returns State -1, adding responsecd and resperr to the
                            // message when they are present.
                            return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "订单查询验签失败" + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") };
                        }
                        else
                        {
                            // A verified reply without respcd is reported as State -1 together
                            // with the raw reply text.
                            if (dataObjectDic.ContainsKey("respcd"))
                            {
                                if (dataObjectDic["respcd"].ToString() != "0")
                                {
                                    // A non-zero respcd is a gateway-level refusal, returned as
                                    // State 0 with respcd as Code and resperr, or the whole reply
                                    // as JSON, as Desc.
                                    return new Tiger.Alipay.Trade.W82OrderResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                                }
                                else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                                {
                                    // respcd "0" with a non-zero ac_proc is also State 0, with
                                    // ac_proc as Code and resp_msg, resperr and the reply JSON
                                    // joined as Desc.
                                    return new Tiger.Alipay.Trade.W82OrderResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                                }
                                //返回处理失败的代码
                                else
                                {
                                    // Reached when respcd is "0" and ac_proc is "0" or absent; the
                                    // status field decides the final State below.
                                    Tiger.Alipay.Trade.W82OrderResult result1 = new Tiger.Alipay.Trade.W82OrderResult();
                                    result1.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                    result1.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                    // ac_proc is read without a presence check here, so a reply
                                    // lacking it throws a KeyNotFoundException and ends as State
                                    // -1 through the outer catch.
                                    result1.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic);
                                    result1.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";
                                    // The gateway's own trade number is prefixed with a channel
                                    // tag: outer_trade_no "123" with payway "WXZF" becomes
                                    // "WX123", and an unlisted payway gives "OT123". Without a
                                    // payway field the number stays unprefixed.
                                    if (dataObjectDic.ContainsKey("payway"))
                                    {
                                        switch (dataObjectDic["payway"].ToString())
                                        {
                                            case "ALIPAY":
                                                result1.TradeNO = "ALI" + result1.TradeNO;
                                                break;
                                            case "WXZF":
                                                result1.TradeNO = "WX" + result1.TradeNO;
                                                break;
                                            case "UPSMZF":
                                                result1.TradeNO = "UP" + result1.TradeNO;
                                                break;
                                            case "JDZF":
                                                result1.TradeNO = "JD" + result1.TradeNO;
                                                break;
                                            default:
                                                result1.TradeNO = "OT" + result1.TradeNO;
                                                break;
                                        }
                                    }
                                    // status is required at this point; a missing status throws to
                                    // the outer catch.
                                    string status = dataObjectDic["status"].ToString();
                                    // status "0" maps to State 2, "2" to State 1, "6" and "8" to
                                    // State 0, and any other value to State 4. Desc gains a text
                                    // suffix only for "0" and "2".
                                    switch (status)
                                    {
                                        case "0":
                                            result1.State = 2;
                                            result1.Desc += "支付中";
                                            break;
                                        case "2":
                                            // Since a present payway always adds a prefix, TradeNO
                                            // is empty here only when both outer_trade_no and
                                            // payway are missing; that case is logged as an error
                                            // but State 1 is still returned.
                                            if (string.IsNullOrEmpty(result1.TradeNO))
                                            {
                                                GlobalHelper._Global.WriterErrorLogToDataBase("追溯号为空", "返回数据:" + res);
                                            }
                                            result1.State = 1;
                                            result1.Desc += "状态 未知";
                                            break;
                                        case "6":
                                        case "8":
                                            result1.State = 0;
                                            break;
                                        default:
                                            result1.State = 4;
                                            break;
                                    }
                                    return result1;
                                }
                            }
                            else
                            {
                                return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Logs the full exception text, then returns its message as Desc with State -1.
                // This is the only exit for exceptions from every step above.
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "付款报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = err.Message };
            }
        }


        /// <summary>
        /// Creates a PAYORDER request with fixed product, payway, pay type and an empty goods list,
        /// posts it and interprets the reply much like Pay. The request text is posted without a
        /// "&amp;key=" pair, and there is no business-hours check and no pay log. Exceptions from
        /// any step, including the post, are caught in one place that reports the failure to
        /// Config.DoMainTest, logs it and returns State -1.
        /// </summary>
        public static Tiger.Alipay.Trade.W82OrderResult JsapiPay(string sheetNo, string subject, decimal amount, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            DateTime now = DateTime.Now;
            now.ToString("yyyyMMddHHmmss");

            try
            {

                // Field names must stay unique here as in Pay, since Dictionary.Add throws on a
                // duplicate and the outer catch would turn that into State -1.
                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(itemString))
                {
                    // itemString is cleaned here but the request below always sends goods_detail
                    // as "[]".
                    itemString = itemString.Replace("goods_detail", "");
                }
                paramPreList.Add("transcode", "PAYORDER");
                paramPreList.Add("payway", "ALIPAY");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                // Unlike Pay, sheetNo, subject, branchNo and terminalID go in untrimmed and
                // unstripped, so any "&" or "=" inside them changes how the joined text splits.
                paramPreList.Add("sheet_no", sheetNo);
                // Same truncating conversion to fen as Pay: 9.999 becomes 999, and an amount
                // beyond int range throws to the catch.
                paramPreList.Add("total_amount", ((int)(amount * 100)).ToString());

                //产品码，固定：JSAPI_PAY
                paramPreList.Add("product_id", "JSAPI_PAY");
                //公众账号或订单服务商账号
                paramPreList.Add("channel_acct", "<alipay-account-id>");
                // Fixed at "0" for every call; together with product_id and payway this makes
                // every request from this method the same kind of order.
                paramPreList.Add("pay_type", "0");
                paramPreList.Add("subject", subject);
                paramPreList.Add("branch_id", branchNo);
                paramPreList.Add("pos_id", terminalID);
                paramPreList.Add("goods_detail", "[]");
                // A new 32-character GUID per call, sorted in among the other keys.
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                // Joins sorted key=value pairs with "&"; the text is posted as built here, with
                // nothing appended.
                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }
                string res = "";

                // No inner try here: a failed post goes straight to the outer catch, which both
                // reports the failure to DoMainTest and logs it.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);

                // An empty reply is State -1 without any pay log entry.
                if (string.IsNullOrEmpty(res))
                {
                    return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "付款失败" };
                }


                // Reply handling mirrors Pay: XML to a sorted dictionary, then a signature check
                // over all fields except gateway_response, header and respcd.
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    // The reply signature is still checked with leshua_key, so replies are
                    // verified even though the request carried no key pair.
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        // Signature mismatch is State -1 with a fixed message and, unlike Pay, no
                        // gateway codes appended.
                        return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {

                                // A non-zero respcd gives State 0 with respcd as Code.
                                return new Tiger.Alipay.Trade.W82OrderResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                // A non-zero ac_proc gives State 0 with ac_proc as Code, as in
                                // Pay.
                                return new Tiger.Alipay.Trade.W82OrderResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // ac_proc is indexed directly below, so a reply with respcd "0"
                                // but no ac_proc throws and becomes State -1 through the catch.
                                Tiger.Alipay.Trade.W82OrderResult result = new Tiger.Alipay.Trade.W82OrderResult();
                                result.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                // Desc here omits the reply JSON that Pay appends in the same
                                // position.
                                result.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "");
                                result.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";

                                // Only the four listed payway values add a prefix; there is no
                                // default case, so an unlisted payway leaves TradeNO as sent.
                                if (dataObjectDic.ContainsKey("payway"))
                                {
                                    switch (dataObjectDic["payway"].ToString())
                                    {
                                        case "ALIPAY":
                                            result.TradeNO = "ALI" + result.TradeNO;
                                            break;
                                        case "WXZF":
                                            result.TradeNO = "WX" + result.TradeNO;
                                            break;
                                        case "UPSMZF":
                                            result.TradeNO = "UP" + result.TradeNO;
                                            break;
                                        case "JDZF":
                                            result.TradeNO = "JD" + result.TradeNO;
                                            break;
                                    }
                                }
                                // By this point ac_proc is present and "0", so this branch sets
                                // State 1 and replaces Desc with jspay_info plus "状态 未知";
                                // jspay_info must exist in the reply or the indexer throws.
                                if (dataObjectDic["ac_proc"].ToString() == "0")
                                {
                                    result.State = 1;
                                    result.Desc = dataObjectDic["jspay_info"].ToString() + "状态 未知";
                                }
                                else
                                {
                                    result.State = 0;
                                }
                                return result;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure, including one after a successful post, reports false to DoMainTest
                // here, so DoMainTest can receive true and then false for a single call.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "付款报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82OrderResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// Order query that works out the branch from the sheet number and delegates to the
        /// four-argument Query. The call passes four arguments, so it binds to the string, string,
        /// string, int overload rather than to this method.
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult Query(string trade_no, string sheetNo, int requestNumber = 1)
        {

            string branchNo = "";

            // A null, empty or two-character sheetNo leaves branchNo "", which is still passed to
            // Config.GetMchID.
            if (!string.IsNullOrEmpty(sheetNo) && sheetNo.Length > 2)
            {
                // Sheet numbers longer than six characters that start with "9012" carry the branch
                // in characters 4 and 5: "90120512345" gives "05".
                if (sheetNo.Length > 6 && sheetNo.Substring(0, 4) == "9012")
                {
                    branchNo = sheetNo.Substring(4, 2);
                }
                else
                {
                    // Otherwise the branch is the first two characters: "0312345" gives "03", and
                    // "9012" itself, being only four characters long, gives "90".
                    branchNo = sheetNo.Substring(0, 2);
                }
            }

            // requestNumber is not forwarded; the delegate always receives 1.
            return Query(branchNo, trade_no, sheetNo, 1);
        }

        /// <summary>
        /// 订单查询
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult Query1(string branchNo, string sheetNo, int requestNumber = 1)
        {

            // Sends a REVERSEORDER request identified by either sheet_no or outer_trade_no,
            // depending on sheetNo's shape, and maps the reply like the other queries. Every
            // exception ends in the catch at the bottom with State -1.
            try
            {

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "REVERSEORDER");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                // Substring(0, 4) throws for a sheetNo shorter than four characters or null, which
                // ends as State -1. sheet_no is used only when the prefix is not "9012" and the
                // length is not 16; any other sheetNo is sent as outer_trade_no.
                if (sheetNo.Substring(0, 4) != "9012" && sheetNo.Length != 16)
                {
                    paramPreList.Add("sheet_no", sheetNo);
                }
                else
                {
                    paramPreList.Add("outer_trade_no", sheetNo);
                }
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                // Signed the same way as Pay: MD5 over the sorted text plus leshua_key, uppercased
                // and appended as "&key=".
                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";
                DateTime before_send = DateTime.Now;

                // The inner catch reports the failed post and rethrows; the outer catch then calls
                // DoMainTest(false) again and logs the error.
                try
                {
                    ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                    Config.DoMainTest(true);
                }
                catch (Exception exception)
                {
                    Config.DoMainTest(false);
                    throw exception;
                }
                if (string.IsNullOrEmpty(res))
                {
                    // An empty reply returns State -1 with the same fixed text the payment methods
                    // use.
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "付款失败" };
                }
                // Logs timing, sheet number, the signed request and the raw reply before parsing.
                GlobalHelper._Global.WriterPayLogToDataBase("来赊配查询发送时间:" + before_send.ToString("yyyy-MM-dd HH:mm:ss") + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ",sheetNo:" + sheetNo + ",向来赊配发起付款请求:" + str + ",查询", res);

                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                // Same reconstruction of the signed text as elsewhere: sorted fields without
                // gateway_response, header and respcd.
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    // Missing signature yields State -1 with the parsed reply as JSON.
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                // Non-zero respcd yields State 0 with respcd as Code.
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                // Non-zero ac_proc yields State 0 with ac_proc as Code.
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // ac_proc and status are read without checks below, so both must
                                // be in the reply for this branch to return normally.
                                Tiger.Alipay.Trade.W82QueryResult result2 = new Tiger.Alipay.Trade.W82QueryResult();
                                result2.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result2.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result2.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic);
                                result2.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";

                                // Same channel prefixes as Pay, including "OT" for unlisted payway
                                // values.
                                if (dataObjectDic.ContainsKey("payway"))
                                {
                                    switch (dataObjectDic["payway"].ToString())
                                    {
                                        case "ALIPAY":
                                            result2.TradeNO = "ALI" + result2.TradeNO;
                                            break;
                                        case "WXZF":
                                            result2.TradeNO = "WX" + result2.TradeNO;
                                            break;
                                        case "UPSMZF":
                                            result2.TradeNO = "UP" + result2.TradeNO;
                                            break;
                                        case "JDZF":
                                            result2.TradeNO = "JD" + result2.TradeNO;
                                            break;
                                        default:
                                            result2.TradeNO = "OT" + result2.TradeNO;
                                            break;
                                    }
                                }

                                // Same status mapping as Pay ("0" to State 2, "2" to State 1,
                                // "6"/"8" to State 0, else State 4), except that status "2"
                                // appends no text to Desc.
                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    case "0":
                                        result2.State = 2;
                                        result2.Desc += "支付中";
                                        break;
                                    case "2":
                                        if (string.IsNullOrEmpty(result2.TradeNO))
                                        {
                                            GlobalHelper._Global.WriterErrorLogToDataBase("追溯号为空", "返回数据:" + res);
                                        }
                                        result2.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                        result2.State = 0;
                                        break;
                                    default:
                                        result2.State = 4;
                                        break;
                                }

                                return result2;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Reports the failure to DoMainTest and logs the full exception before returning
                // State -1.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "订单查询报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// 订单查询
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult Query(string branchNo, string tradeNo, string sheetNo, int requestNumber = 1)
        {
            // Queries an order by any combination of sheet number and gateway trade number for a
            // given branch and maps the reply onto a W82QueryResult with the same State rules as
            // Query1. requestNumber is not read. All exceptions are caught at the bottom.
            try
            {

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "REVERSEORDER");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                // Each identifier is sent only when non-empty, so both, one or neither may appear;
                // with neither, the request carries only transcode, merchant_no and id.
                if (!string.IsNullOrEmpty(sheetNo))
                {
                    paramPreList.Add("sheet_no", sheetNo);
                }
                if (!string.IsNullOrEmpty(tradeNo))
                {
                    paramPreList.Add("outer_trade_no", tradeNo);
                }
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                // The signature covers exactly the fields added above plus the GUID, in sorted key
                // order.
                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";
                // The inner catch reports the failed post and rethrows, so DoMainTest(false) runs
                // here and again in the outer catch.
                try
                {
                    ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                    Config.DoMainTest(true);
                }
                catch (Exception exception)
                {
                    Config.DoMainTest(false);
                    throw exception;
                }
                // An empty reply gives State -1 and is not logged.
                if (string.IsNullOrEmpty(res))
                {
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "付款失败" };
                }
                // Logs only the sheet number and the raw reply; unlike Query1, the request text
                // and timings are not recorded.
                GlobalHelper._Global.WriterPayLogToDataBase("sheetNo:" + sheetNo + ",订单查询", res);

                // The XML reply becomes a sorted dictionary, and a parse failure ends in the outer
                // catch.
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    // Signature check over the rebuilt text; a mismatch is State -1 with a fixed
                    // message.
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                // Non-zero respcd gives State 0 with respcd as Code.
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                // Non-zero ac_proc gives State 0 with ac_proc as Code.
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // Reached with respcd "0" and ac_proc "0" or missing; a missing
                                // ac_proc or status throws on the direct indexers below.
                                Tiger.Alipay.Trade.W82QueryResult result3 = new Tiger.Alipay.Trade.W82QueryResult();
                                result3.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result3.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result3.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic);
                                result3.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";

                                // Trade-number prefixing matches Pay: "ALIPAY" to "ALI", "WXZF" to
                                // "WX", "UPSMZF" to "UP", "JDZF" to "JD", and anything else to
                                // "OT".
                                if (dataObjectDic.ContainsKey("payway"))
                                {
                                    switch (dataObjectDic["payway"].ToString())
                                    {
                                        case "ALIPAY":
                                            result3.TradeNO = "ALI" + result3.TradeNO;
                                            break;
                                        case "WXZF":
                                            result3.TradeNO = "WX" + result3.TradeNO;
                                            break;
                                        case "UPSMZF":
                                            result3.TradeNO = "UP" + result3.TradeNO;
                                            break;
                                        case "JDZF":
                                            result3.TradeNO = "JD" + result3.TradeNO;
                                            break;
                                        default:
                                            result3.TradeNO = "OT" + result3.TradeNO;
                                            break;
                                    }
                                }

                                // "0" maps to State 2 and appends "支付中", "2" to State 1, "6" and
                                // "8" to State 0, and anything else to State 4.
                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    case "0":
                                        result3.State = 2;
                                        result3.Desc += "支付中";
                                        break;
                                    case "2":
                                        if (string.IsNullOrEmpty(result3.TradeNO))
                                        {
                                            GlobalHelper._Global.WriterErrorLogToDataBase("追溯号为空", "返回数据:" + res);
                                        }
                                        result3.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                        result3.State = 0;
                                        break;
                                    default:
                                        result3.State = 4;
                                        break;
                                }

                                return result3;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Reports the failure to DoMainTest, logs the exception and returns its message
                // with State -1.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "订单查询报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// 申请退款
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult RefundOrder(string branchNo, string sheet_no, string re_sheet_no, decimal amount)
        {
            // Requests a refund of amount for sheet_no under the refund number re_sheet_no and
            // maps the reply onto a W82RefundResult. Its catch returns State -1 without logging
            // the exception.
            try
            {

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "REFUNDORDER");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                paramPreList.Add("sheet_no", sheet_no);
                paramPreList.Add("re_sheet_no", re_sheet_no);
                // The refund amount is converted to fen by truncation like the payment amount:
                // 5.678 becomes 567.
                paramPreList.Add("re_total_fee", ((int)(amount * 100)).ToString());
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";
                // No inner try: a failed post goes straight to the outer catch, which reports
                // false to DoMainTest.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);

                if (string.IsNullOrEmpty(res))
                {
                    // Unlike the query methods, an empty reply here returns State 0 rather than
                    // -1.
                    return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Desc = "付款失败" };
                }
                // Logs the sheet number and raw reply; the refund number and request text are not
                // recorded.
                GlobalHelper._Global.WriterPayLogToDataBase("sheetNo:" + sheet_no + ",订单退款", res);
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    // A missing signature gives State -1 with the reply as JSON.
                    return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    // Signature check as in the other methods; a mismatch gives State -1.
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "" + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                // respcd "0" with a non-zero ac_proc gives State 0 with ac_proc as
                                // Code.
                                return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // Reached with respcd "0" and ac_proc "0" or absent; ac_proc and
                                // status must be present or the indexers throw into the catch.
                                Tiger.Alipay.Trade.W82RefundResult result4 = new Tiger.Alipay.Trade.W82RefundResult();
                                result4.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result4.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result4.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "");
                                // Refund results never carry a buyer login id and get no channel
                                // prefix on TradeNO.
                                result4.BuyerLogonID = "";

                                // Refund statuses extend the payment set: "0" and "10" map to
                                // State 2, "2" and "11" to State 1, "6", "8" and "12" to State 0,
                                // and anything else to State 4.
                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    case "0":
                                    case "10":
                                        result4.State = 2;
                                        break;
                                    case "2":
                                    case "11":
                                        result4.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                    case "12":
                                        result4.State = 0;
                                        break;
                                    default:
                                        result4.State = 4;
                                        break;
                                }

                                return result4;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }


                }

            }
            catch (Exception err)
            {
                // Reports false to DoMainTest and returns the exception message as State -1;
                // nothing is written to the error log.
                Config.DoMainTest(false);
                return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// 申请退款查询
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult QueryRefundOrder(string branchNo, string sheet_no, string re_sheet_no)
        {
            // Queries a refund by sheet_no and re_sheet_no for a branch and maps the reply onto a
            // W82QueryResult with the refund status table. Every exception is logged and returned
            // as State -1.
            try
            {

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                // REFUNDQUERY carries no amount; the refund is identified only by the two sheet
                // numbers.
                paramPreList.Add("transcode", "REFUNDQUERY");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                paramPreList.Add("sheet_no", sheet_no);
                paramPreList.Add("re_sheet_no", re_sheet_no);
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                // Signed the same way as the other requests, covering merchant, both sheet
                // numbers, transcode and the GUID.
                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);

                if (string.IsNullOrEmpty(res))
                {
                    // An empty reply gives State -1, unlike the State 0 that RefundOrder returns
                    // in the same case.
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "付款失败" };
                }

                // Logs both sheet numbers and the raw reply before parsing.
                GlobalHelper._Global.WriterPayLogToDataBase("sheetNo:" + sheet_no + "," + "re_sheet_no:" + re_sheet_no + ",申请退款查询", res);
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    // A reply whose rebuilt signature does not match is State -1 with a fixed
                    // message.
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // Reached when respcd is "0" and ac_proc is "0" or absent; the
                                // direct reads of ac_proc and status require both fields.
                                Tiger.Alipay.Trade.W82QueryResult result7 = new Tiger.Alipay.Trade.W82QueryResult();
                                result7.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result7.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result7.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "");
                                result7.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";

                                // Same refund status table as RefundOrder: "0"/"10" to State 2,
                                // "2"/"11" to State 1, "6"/"8"/"12" to State 0, and any other
                                // value to State 4.
                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    case "0":
                                    case "10":
                                        result7.State = 2;
                                        break;
                                    case "2":
                                    case "11":
                                        result7.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                    case "12":
                                        result7.State = 0;
                                        break;
                                    default:
                                        result7.State = 4;
                                        break;
                                }

                                return result7;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Reports false to DoMainTest, logs the exception and returns its message with
                // State -1.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "退款查询报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// 申请退款（根据流水号）
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult RefundOrder(string sheetNo, decimal amount)
        {
            // Refunds a sheet by its number alone: the branch is derived from the sheet number as
            // in the two-argument Query, and the refund number is the sheet number prefixed with
            // "R". A null sheetNo throws on Length and ends as State -1 in the catch, which does
            // not log.
            try
            {

                string branchNo = "";

                // "90120512345" gives branch "05", "0312345" gives "03", and a sheet of two
                // characters or fewer leaves branch "".
                if (sheetNo.Length > 2)
                {
                    if (sheetNo.Length > 6 && sheetNo.Substring(0, 4) == "9012")
                    {
                        branchNo = sheetNo.Substring(4, 2);
                    }
                    else
                    {
                        branchNo = sheetNo.Substring(0, 2);
                    }
                }

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "REFUNDORDER");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                paramPreList.Add("sheet_no", sheetNo);
                // The refund number is derived, so repeated calls for the same sheet reuse "R" +
                // sheetNo; QueryRefundOrder(string) rebuilds the same value to find the refund.
                paramPreList.Add("re_sheet_no", "R" + sheetNo);
                // Truncating conversion to fen, as in the other amount fields.
                paramPreList.Add("re_total_fee", ((int)(amount * 100)).ToString());
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";

                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);

                if (string.IsNullOrEmpty(res))
                {
                    // An empty reply returns State 0, the same as the branch-number RefundOrder.
                    return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Desc = "付款失败" };
                }
                GlobalHelper._Global.WriterPayLogToDataBase("sheetNo:" + sheetNo + ",订单退款", res);
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    // A missing signature gives State -1 with the reply as JSON.
                    return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "" + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82RefundResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                Tiger.Alipay.Trade.W82RefundResult result5 = new Tiger.Alipay.Trade.W82RefundResult();
                                result5.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result5.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result5.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "");
                                result5.BuyerLogonID = "";

                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    // Unlike the branch-number RefundOrder, statuses "0", "10",
                                    // "2" and "11" all map to State 1 here; "6", "8" and "12" give
                                    // State 0, and any other value gives State 4.
                                    case "0":
                                    case "10":
                                    case "2":
                                    case "11":
                                        result5.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                    case "12":
                                        result5.State = 0;
                                        break;
                                    default:
                                        result5.State = 4;
                                        break;
                                }
                                return result5;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }

                }

            }
            catch (Exception err)
            {
                // Reports false to DoMainTest and returns State -1 with the exception message and
                // no error log.
                Config.DoMainTest(false);
                return new Tiger.Alipay.Trade.W82RefundResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// 申请退款查询
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult QueryRefundOrder(string sheetNo)
        {
            // Queries the refund created by RefundOrder(string, decimal): it derives the branch
            // from the sheet number the same way and looks up refund number "R" + sheetNo.
            // Exceptions are logged and returned as State -1.
            try
            {

                string branchNo = "";

                // Same branch derivation as RefundOrder(string, decimal), so both calls resolve to
                // the same merchant number for a given sheet.
                if (sheetNo.Length > 2)
                {
                    if (sheetNo.Length > 6 && sheetNo.Substring(0, 4) == "9012")
                    {
                        branchNo = sheetNo.Substring(4, 2);
                    }
                    else
                    {
                        branchNo = sheetNo.Substring(0, 2);
                    }
                }

                Dictionary<string, string> paramPreList = new Dictionary<string, string>();
                paramPreList.Add("transcode", "REFUNDQUERY");
                paramPreList.Add("merchant_no", Config.GetMchID(branchNo));
                paramPreList.Add("sheet_no", sheetNo);
                // Must match the "R" + sheetNo used when the refund was placed, or the gateway is
                // asked about a different refund.
                paramPreList.Add("re_sheet_no", "R" + sheetNo);
                paramPreList.Add("id", System.Guid.NewGuid().ToString("N"));

                string str = "";
                foreach (var item in paramPreList.Keys.OrderBy(t => t))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + paramPreList[item];
                }

                str = str + "&key=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper();
                string res = "";

                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "/mch/trustPay", str, System.Text.Encoding.GetEncoding(Config.Charset), ref res, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);

                if (string.IsNullOrEmpty(res))
                {
                    // An empty reply gives State -1.
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "付款失败" };
                }

                // Logs the sheet number and raw reply before parsing.
                GlobalHelper._Global.WriterPayLogToDataBase("sheetNo:" + sheetNo + ",申请退款查询", res);
                SortedDictionary<string, object> dataObjectDic = ZaldeRix.JsonTools.FromXml(res);

                str = "";
                foreach (var item in dataObjectDic.Keys.OrderBy(t => t))
                {
                    if (item == "gateway_response" || item == "header" || item == "respcd")
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + "&";
                    }
                    str = str + item + "=" + dataObjectDic[item];
                }

                //加签
                if (!dataObjectDic.ContainsKey("gateway_response"))
                {
                    return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                }
                else
                {
                    // Signature check identical to the other methods; a mismatch is State -1.
                    if (dataObjectDic["gateway_response"].ToString() != ZaldeRix.MD5Helper.GetMD5HashFromByte(System.Text.Encoding.UTF8.GetBytes(str + GlobalHandler.GetPayConfig().leshua_key)).ToUpper())
                    {
                        return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "验签失败" };
                    }
                    else
                    {
                        if (dataObjectDic.ContainsKey("respcd"))
                        {
                            if (dataObjectDic["respcd"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["respcd"].ToString(), Desc = dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "" + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            else if (dataObjectDic.ContainsKey("ac_proc") && dataObjectDic["ac_proc"].ToString() != "0")
                            {
                                return new Tiger.Alipay.Trade.W82QueryResult { State = 0, Code = dataObjectDic["ac_proc"].ToString(), Desc = (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + ZaldeRix.JsonTools.JavaObjectToJson(dataObjectDic) };
                            }
                            //返回处理失败的代码
                            else
                            {
                                // Reached with respcd "0" and ac_proc "0" or missing; ac_proc and
                                // status must be present, otherwise the catch returns State -1.
                                Tiger.Alipay.Trade.W82QueryResult result6 = new Tiger.Alipay.Trade.W82QueryResult();
                                result6.TradeNO = dataObjectDic.ContainsKey("outer_trade_no") ? dataObjectDic["outer_trade_no"].ToString() : "";
                                result6.Code = dataObjectDic.ContainsKey("status") ? dataObjectDic["status"].ToString() : "";
                                result6.Desc = dataObjectDic["ac_proc"].ToString() + (dataObjectDic.ContainsKey("resperr") ? dataObjectDic["resperr"].ToString() : "") + (dataObjectDic.ContainsKey("resp_msg") ? dataObjectDic["resp_msg"].ToString() : "") + (dataObjectDic.ContainsKey("responsecd") ? dataObjectDic["responsecd"].ToString() : "");
                                result6.BuyerLogonID = dataObjectDic.ContainsKey("buyer_logon_id") ? dataObjectDic["buyer_logon_id"].ToString() : "";

                                // Uses the branch-number refund table, not RefundOrder(string,
                                // decimal)'s: "0"/"10" give State 2, "2"/"11" give State 1,
                                // "6"/"8"/"12" give State 0, and anything else gives State 4.
                                string status = dataObjectDic["status"].ToString();
                                switch (status)
                                {
                                    case "0":
                                    case "10":
                                        result6.State = 2;
                                        break;
                                    case "2":
                                    case "11":
                                        result6.State = 1;
                                        break;
                                    case "6":
                                    case "8":
                                    case "12":
                                        result6.State = 0;
                                        break;
                                    default:
                                        result6.State = 4;
                                        break;

                                }

                                return result6;
                            }
                        }
                        else
                        {
                            return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = "请求来赊配接口发送报错,返回数据:" + res };
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Reports false to DoMainTest, logs the exception and returns its message as State
                // -1.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("调用来赊配接口报错:", "退款查询报错:" + err.ToString().Trim());
                return new Tiger.Alipay.Trade.W82QueryResult { State = -1, Desc = err.Message };
            }
        }

        /// <summary>
        /// Shape the caller's item JSON is deserialized into for the goods-detail branches in Pay;
        /// every field is a string, so number formats are interpreted only when Pay parses them.
        /// </summary>
        private class item
        {
            public string goods_id { get; set; }
            public string goods_name { get; set; }
            /// <summary>
            /// Parsed with double.Parse and rounded to a whole number in both goods-detail
            /// branches, so a non-numeric value fails the whole payment.
            /// </summary>
            public string quantity { get; set; }
            /// <summary>
            /// Sent as given for barcode prefixes 25 to 30, and parsed and multiplied by 100 into
            /// fen for prefixes 10 to 15.
            /// </summary>
            public string price { get; set; }
        }

        /// <summary>
        /// Outgoing goods line for barcode prefixes 10 to 15, serialized as a bare JSON array with
        /// integer quantity and price.
        /// </summary>
        private class new_item
        {
            public string goods_id { get; set; }
            public string goods_name { get; set; }
            public int quantity { get; set; }
            /// <summary>
            /// Price in fen, e.g. item price "1.5" is stored as 150.
            /// </summary>
            public int price { get; set; }
        }
    }
}
