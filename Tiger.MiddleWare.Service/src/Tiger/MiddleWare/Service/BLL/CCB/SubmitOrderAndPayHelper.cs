/*
 * Sends pay, query and refund requests for a scanned payment code to a remote gateway, and maps
 * each reply onto the middleware's result objects. Each of the first three methods builds a query
 * string of merchant, POS, branch and order fields from the static Config. It signs that string
 * with Sign.MakeSign and Config.MchKey, then POSTs it to Config.PayUrl with the signature appended
 * as mac and an empty body. The reply is checked for expected text before JsonTools parses it, and
 * its RESULT code becomes the State field. Config.ConfigState gates every method, and no call
 * order between them is required.
 */
using System;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler;
using Tiger.MiddleWare.Service.BLL.FuYou;
using System.Text;
using System.Linq;

namespace Tiger.MiddleWare.Service.BLL.CCB
{
    public class SubmitOrderAndPayHelper { 
 
        /// <summary>
        /// Pay checks two gates first: a feature expiry date and the channel switch. It then posts
        /// the request, requires the reply to echo the order id and TRACEID, and maps RESULT onto
        /// State: 1 paid, 2 password being entered, 4 scanner must be unbound, 3 or empty 0. A
        /// RESULT outside those values leaves State as the initializer set it.
        /// </summary>
        public static W82OrderResult Pay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // Either key switches on the expiry check. When both are present, the entry that comes
            // first in Func_date's enumeration is the one whose date is compared.
            if (GlobalHandler.Func_date.ContainsKey("QRComClPay") || GlobalHandler.Func_date.ContainsKey("QRComClEvaluation"))
            {
                var v = GlobalHandler.Func_date
                        .Where(e => e.Key == "QRComClPay" || e.Key == "QRComClEvaluation").First();

                // Once the current time passes the stored date, every Pay call returns State -1
                // before any request is built.
                if (DateTime.Now > DateTime.Parse(v.Value))
                {
                    return new W82OrderResult() { State = -1, Desc = "该功能已过期" };
                }
            }


            if (!Config.ConfigState)
            {
                return new W82OrderResult() { State = -1, Desc = "该支付渠道已经禁用。", Code = "" };
            }

            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("merchantid=" + Config.MchID);
                sb.Append("&posid=" + Config.PosID);
                sb.Append("&branchid=" + Config.BranchNo);
                sb.Append("&orderid=" + sheetNo);
                sb.Append("&QRCODE=" + userBarcode);
                sb.Append("&payment=" + amount);


                // The signature covers exactly the text later placed in the URL, so fields must be
                // appended to sb before this line and none after it, or the mac will not match the
                // sent parameters.
                string sign = Sign.MakeSign(sb.ToString(), Config.MchKey);


                // All signed fields and the mac go in the URL, and the POST body is
                // empty.
                string postUrl = Config.PayUrl
                    + "/servlet/ICBCWAPInterfaceSvl?"
                    + sb.ToString()
                    + "&mac=" + sign;

                string responseText = "";

                HttpHelper.PostWebRequest(postUrl, "", Encoding.UTF8, ref responseText, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                // A reply that does not mention this order id, or lacks a TRACEID, is not parsed
                // at all and is reported as State 0 ("unknown"). This is the same State that
                // RESULT 3 or an empty RESULT produces.
                if (!responseText.Contains(sheetNo) || !responseText.Contains("TRACEID"))
                {
                    return new W82OrderResult() { State = 0, Desc = "支付结果未知" };
                }

                var result = JsonTools.JavaJsonToObject<CCBPayResult>(responseText);

                // ERRCODE and ERRMSG are copied as given. The fixed texts below fill Desc only
                // when the gateway sent no message.
                var o = new W82OrderResult() { TradeNO = result.TRACEID, Code = result.ERRCODE, Desc = result.ERRMSG };

                // The trade number gets a one-letter prefix from the QR code type, for example
                // TRACEID 12345 with type ICBCWAP.refund becomes R12345. Any other type leaves it
                // unprefixed.
                var qrCodeType = result.QRCODETYPE;
                if (qrCodeType == "ICBCWAP.pay")
                {
                    o.TradeNO = "P" + o.TradeNO;
                }
                else if (qrCodeType == "ICBCWAP.refund")
                {
                    o.TradeNO = "R" + o.TradeNO;
                }
                else if (qrCodeType == "ICBCWAP.cancel")
                {
                    o.TradeNO = "C" + o.TradeNO;
                }

                var resultCode = result.RESULT;

                if (resultCode == "1")
                {
                    o.State = 1;
                    if (string.IsNullOrEmpty(o.Desc))
                    {
                        o.Desc = "支付成功";
                    }
                }
                else if (string.IsNullOrEmpty(resultCode) || resultCode == "3")
                {
                    o.State = 0;
                    if (string.IsNullOrEmpty(o.Desc))
                    {
                        o.Desc = "发生错误";
                    }
                }
                else if(resultCode=="4")
                {
                    o.State = 4;
                    if (string.IsNullOrEmpty(o.Desc))
                    {
                        o.Desc = "请先解绑扫码器";
                    }
                }
                else if (resultCode == "2")
                {
                    o.State = 2;
                    if (string.IsNullOrEmpty(o.Desc))
                    {
                        o.Desc = "正在输入密码";
                    }
                }

                return o;

            }
            catch (Exception e)
            {
                // The full exception text goes to the database error log, while the caller sees
                // only e.Message with State -1.
                GlobalHelper._Global.WriterErrorLogToDataBase("SubmitOrderAndPayHelper", "支付失败：" + e.ToString().Trim());
                W82OrderResult r = new W82OrderResult();
                r.State = -1;
                r.Desc = e.Message;
                return r;
            }
        }

        /// <summary>
        /// Query asks the gateway for the status of sheetNo and maps RESULT with the same table as
        /// Pay. A reply without RESULT or ERRCODE counts as State 4 ("order not found") rather than
        /// an error.
        /// </summary>
        public static W82QueryResult Query(string sheetNo, string tradeNo)
        {
            StringBuilder sb = null;
            string postUrl = null;
            string responseText = null;

            W82QueryResult result = new W82QueryResult();

            try
            {
                if (!Config.ConfigState)
                {
                    return new W82QueryResult() { State = -1, Desc = "该支付渠道已经禁用。", Code = "" };
                }

                sb = new StringBuilder();

                sb.Append("merchantid=" + Config.MchID);
                sb.Append("&posid=" + Config.PosID);
                sb.Append("&branchid=" + Config.BranchNo);
                sb.Append("&orderid=" + sheetNo);
                sb.Append("&txcode=query");
                // FLAG_P depends only on the shape of tradeNo: "A_1" contains an underscore and
                // sends ICBCWAP.cancel, while "P123" sends ICBCWAP.refund. A null tradeNo throws
                // here and ends in the catch with State -1.
                sb.Append("&FLAG_P=" + (tradeNo.Contains("_") ? "ICBCWAP.cancel" : "ICBCWAP.refund"));

                string sign = Sign.MakeSign(sb.ToString(), Config.MchKey);

                postUrl = Config.PayUrl
                    + "/servlet/ICBCWAPInterfaceSvl?"
                    + sb.ToString()
                    + "&mac=" + sign;

                responseText = "";

                HttpHelper.PostWebRequest(postUrl, "", Encoding.UTF8, ref responseText, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                // This is a plain substring test on field names, so any reply text containing both
                // words passes on to JSON parsing.
                if (!responseText.Contains("RESULT") || !responseText.Contains("ERRCODE"))
                {
                    return new W82QueryResult() { State = 4, Desc = "未找到订单" };
                }
                else
                {
                    var cr = JsonTools.JavaJsonToObject<CCBQueryResult>(responseText);

                    // TradeNO echoes the caller's tradeNo, not a number taken from the reply.
                    result = new W82QueryResult() { TradeNO = tradeNo, Code = cr.ERRCODE, Desc = cr.ERRMSG };

                    var resultCode = cr.RESULT;

                    if (resultCode == "1")
                    {
                        result.State = 1;
                        if (string.IsNullOrEmpty(result.Desc)) result.Desc = "支付成功";
                    }
                    else if (string.IsNullOrEmpty(resultCode) || resultCode == "3")
                    {
                        result.State = 0;
                        if (string.IsNullOrEmpty(result.Desc)) result.Desc = "发生错误";
                    }
                    else if (resultCode == "4")
                    {
                        result.State = 4;
                        if (string.IsNullOrEmpty(result.Desc)) result.Desc = "请先解绑扫码器";
                    }
                    else if (resultCode == "2")
                    {
                        result.State = 2;
                        if (string.IsNullOrEmpty(result.Desc)) result.Desc = "正在输入密码";
                    }

                }
                
            }
            catch (Exception ex)
            {
                // Both the log and the result are written only on failure, and the result replaces
                // anything built before the exception.
                GlobalHelper._Global.WriterErrorLogToDataBase("SubmitOrderAndPayHelper", "查询失败：" + ex.ToString().Trim());
                result = new W82QueryResult();
                result.State = -1;
                result.Desc = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// RefundOrder sends txcode=refund for sheetNo, using the same parameters and signing as
        /// Query. Its failure States differ from the other methods: a disabled channel yields 0,
        /// while a missing RESULT/ERRCODE or an exception yields -1.
        /// </summary>
        public static W82RefundResult RefundOrder(string sheetNo, string tradeNo)
        {
            StringBuilder sb = null;
            string postUrl = null;
            string responseText = null;
            try
            {
                // Here the disabled channel gives State 0, where Pay and Query give -1 for the
                // same case.
                if (!Config.ConfigState)
                {
                    return new W82RefundResult()
                    {
                        State = 0,
                        Desc = "该支付渠道已经禁用，无法退款。"
                    };
                }

                sb = new StringBuilder();

                sb.Append("merchantid=" + Config.MchID);
                sb.Append("&posid=" + Config.PosID);
                sb.Append("&branchid=" + Config.BranchNo);
                sb.Append("&orderid=" + sheetNo);
                sb.Append("&txcode=refund");
                // The underscore rule for FLAG_P matches Query, so a trade number produces the
                // same flag for both calls.
                sb.Append("&FLAG_P=" + (tradeNo.Contains("_") ? "ICBCWAP.cancel" : "ICBCWAP.refund"));

                string sign = Sign.MakeSign(sb.ToString(), Config.MchKey);

                postUrl = Config.PayUrl
                    + "/servlet/ICBCWAPInterfaceSvl?"
                    + sb.ToString()
                    + "&mac=" + sign
                    ;

                responseText = "";

                HttpHelper.PostWebRequest(postUrl, "", Encoding.UTF8, ref responseText, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                if (!responseText.Contains("RESULT") || !responseText.Contains("ERRCODE"))
                {
                    return new W82RefundResult()
                    {
                        State = -1,
                        Desc = "未找到订单"
                    };
                }

                var cr = JsonTools.JavaJsonToObject<CCBRefundResult>(responseText);

                // RESULT 1 is refunded (State 1), as it is paid in Pay; any other RESULT is not (0).
                var result = new W82RefundResult()
                {
                    State = cr.RESULT == "1" ? 1 : 0,
                    Code = cr.ERRCODE,
                    Desc = cr.ERRMSG
                };

                return result;
            }
            catch (Exception ex)
            {
                // Only State -1 and the exception message are returned; no database log is written
                // on this path.
                W82RefundResult result = new W82RefundResult();

                result.State = -1;
                result.Desc = ex.Message;

                return result;
            }
        }

        /// <summary>
        /// QueryRefundOrder never contacts the gateway. With the channel enabled it returns a new
        /// W82QueryResult holding only its default field values; with it disabled it returns State
        /// -1.
        /// </summary>
        public static W82QueryResult QueryRefundOrder(string sheetNo)
        {
            try
            {
                if (Config.ConfigState)
                {
                    return new W82QueryResult();
                }

                return new W82QueryResult()
                {
                    State = -1,
                    Desc = "该支付渠道已经禁用。",
                    Code = ""
                };
            }
            catch (Exception ex)
            {
                return new W82QueryResult()
                {
                    State = -1,
                    Desc = ex.Message,
                };
            }
        }
    }

}
