/*
 * Builds signed form posts to a payment gateway for barcode payment, order query, refund and
 * reversal, and maps the JSON replies onto the shared trade result types. A static constructor
 * loads all gateway settings once into one shared settings object that every call reads. If that
 * loading throws, the field stays null, and each later call ends in its own catch with State -1.
 * Each call builds a body of key=value pairs and appends an uppercase MD5 mac over a fixed subset
 * of fields plus the data key. It then posts the body in the configured encoding and reads
 * success, result.transStatus and the error fields. Amounts travel as whole cents, and the payment
 * and refund calls attach a ledger split from GetLedgerDetail.
 */
using System;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Models;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL.BastPay
{
    public class Bast1PayHelper
    {
        //百富支付参数
        private static BestPaySettingInfo _BastPaySettingInfo;

        /// <summary>
        /// Runs once before the first use of any member. Every option defaults to empty except the
        /// encoding, which falls back to GBK.
        /// </summary>
        static Bast1PayHelper()
        {
            try
            {
                BestPaySettingInfo settingInfo = new BestPaySettingInfo();
                settingInfo.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
                settingInfo.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "");

                settingInfo.MerchantId = GlobalHelper._Global.GetSysOptionValue("BastPay_MerchantId", "");
                settingInfo.Key = GlobalHelper._Global.GetSysOptionValue("BastPay_Key", "");
                settingInfo.DataKey = GlobalHelper._Global.GetSysOptionValue("BastPay_DataKey", "");
                settingInfo.SubmitOrderPayUrl = GlobalHelper._Global.GetSysOptionValue("BastPay_SubmitOrderPayUrl", "");
                settingInfo.QueryOrderUrl = GlobalHelper._Global.GetSysOptionValue("BastPay_QueryOrderUrl", "");
                settingInfo.RefundOrderUrl = GlobalHelper._Global.GetSysOptionValue("BastPay_RefundOrderUrl", "");
                settingInfo.ReverseOrderUrl = GlobalHelper._Global.GetSysOptionValue("BastPay_ReverseOrderUrl", "");
                settingInfo.Channel = GlobalHelper._Global.GetSysOptionValue("BastPay_Channel", "");
                settingInfo.BusiType = GlobalHelper._Global.GetSysOptionValue("BastPay_BusiType", "");
                settingInfo.SubMerchantId = GlobalHelper._Global.GetSysOptionValue("BastPay_SubMerchantId", "");
                // GetEncoding throws for an unknown encoding name, which lands in the catch below
                // and leaves the settings unset.
                settingInfo.Encoding = System.Text.Encoding.GetEncoding(GlobalHelper._Global.GetSysOptionValue("BastPay_Encoding", "GBK"));
                settingInfo.LedgerDetail = GlobalHelper._Global.GetSysOptionValue("BastPay_Ledgerdetail", "");

                // The field is assigned only after every option has been read, so a failure part
                // way through leaves it null rather than half filled.
                _BastPaySettingInfo = settingInfo;
            }
            catch (Exception ex)
            {
                // The exception is only logged. Later calls then hit a null settings object inside
                // their own try and return State -1.
                GlobalHelper._Global.WriterErrorLogToDataBase("初始化百富支付通道参数异常", "初始化百富支付通道参数异常:" + ex.ToString());
            }
        }

        /// <summary>
        /// Charges the customer's barcode for amount plus attachAmount in one request. It returns
        /// State 1 for status 00, 2 for 04, 0 for 03 or a refusal, 4 for any other status, and -1
        /// for transport, parse, expiry or unexpected errors.
        /// </summary>
        public static Tiger.Alipay.Trade.W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            Tiger.Alipay.Trade.W82OrderResult rs = new Tiger.Alipay.Trade.W82OrderResult();

            try
            {
                // A date under either key gates the call, and the first matching entry in
                // enumeration order is used. A value that DateTime.Parse cannot read throws into
                // the catch and gives State -1.
                if (Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("BastPay") || Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("BastPay_EndDate"))
                {
                    var firstEntry = Tiger.NewHandler.GlobalHandler.Func_date
    .Where(entry => entry.Key == "BastPay" || entry.Key == "BastPay_EndDate")
    .First();

                    var func_value = firstEntry.Value;

                    // Only a date earlier than now blocks the payment; with neither key present
                    // the check is skipped.
                    if (DateTime.Now > DateTime.Parse(func_value))
                    {
                        rs = new Tiger.Alipay.Trade.W82OrderResult();
                        rs.State = -1;
                        rs.Desc = "百富支付功能已过期";
                        return rs;
                    }
                }

                // The same timestamp is sent as orderTimestamp and is signed inside the mac, so
                // both must come from this one value.
                string dateStr = DateTime.Now.ToString("yyyyMMddHHmmss");

                StringBuilder signBuilder = new StringBuilder();
                string agent = "";
                string result = "";
                BestPayResultInfo jsonClass;

                // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to
                // even: 12.34 plus 0.005 gives 1234.5 cents, which is sent as 1234.
                int totalAmount = Convert.ToInt32((amount + attachAmount) * 100);

                signBuilder.Append("merchantId=" + _BastPaySettingInfo.MerchantId);

                signBuilder.Append("&subMerchantId=" + _BastPaySettingInfo.SubMerchantId);

                // The barcode is URL-encoded in the body but enters the mac string unencoded.
                signBuilder.Append("&paymentOrg=" + System.Web.HttpUtility.UrlEncode(userBarcode, _BastPaySettingInfo.Encoding));

                // sheetNo fills both merchantNo and orderNo here and in every other call, so
                // query, refund and reversal send the same number the payment used.
                signBuilder.Append("&merchantNo=" + sheetNo);

                signBuilder.Append("&orderNo=" + sheetNo);

                signBuilder.Append("&channel=" + _BastPaySettingInfo.Channel);

                signBuilder.Append("&busiType=" + _BastPaySettingInfo.BusiType);

                signBuilder.Append("&orderTimestamp=" + dateStr);

                signBuilder.Append("&totalAmount=" + totalAmount);

                // The product and attach amounts are each rounded to cents on their own, apart
                // from the rounded total.
                signBuilder.Append("&productAmount=" + Convert.ToInt32(amount * 100));

                signBuilder.Append("&attachAmount=" + Convert.ToInt32(attachAmount * 100));

                signBuilder.Append("&goodsInfo=" + System.Web.HttpUtility.UrlEncode(itemString, _BastPaySettingInfo.Encoding));

                signBuilder.Append("&storeId=" + System.Web.HttpUtility.UrlEncode(branchNo, _BastPaySettingInfo.Encoding));

                signBuilder.Append("&needLedger=Y");

                // The ledger split is computed from the rounded total in cents. An empty or
                // unparsable ledger setting sends an empty ledgerDetail.
                signBuilder.Append("&ledgerDetail=" + GetLedgerDetail(totalAmount));

                signBuilder.Append("&payType=1");

                //生成签名串
                string macStr = "merchantId=" + _BastPaySettingInfo.MerchantId.Trim() + "&merchantNo=" + sheetNo + "&orderNo=" + sheetNo + "&orderTimestamp=" + dateStr + "&paymentOrg=" + userBarcode + "&totalAmount=" + totalAmount + "&key=" + _BastPaySettingInfo.DataKey;

                // The mac covers only the trimmed merchantId, merchantNo, orderNo, orderTimestamp,
                // paymentOrg and totalAmount, in that order, followed by key= and the data key. It
                // is the MD5 of those bytes in the configured encoding, uppercased, so each field
                // must match its value in the body.
                signBuilder.Append("&mac=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(_BastPaySettingInfo.Encoding.GetBytes(macStr)).ToUpper());

                // When the post returns false, the text left in agent becomes Desc with State -1.
                if (!ZaldeRix.HttpHelper.PostWebRequest(_BastPaySettingInfo.SubmitOrderPayUrl, signBuilder.ToString(), _BastPaySettingInfo.Encoding, ref agent, ref result, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    rs = new Tiger.Alipay.Trade.W82OrderResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                // A null parse result is reported the same way as a transport failure, with agent
                // as the description.
                jsonClass = ZaldeRix.JsonTools.JavaJsonToObject<BestPayResultInfo>(result);

                if (jsonClass == null)
                {
                    rs = new Tiger.Alipay.Trade.W82OrderResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                // When success is false the reply is treated as a refusal, and State 0 carries
                // errorCode:errorMsg. Otherwise the outcome comes from result.transStatus.
                if (jsonClass.success)
                {
                    string transStatus;

                    if (jsonClass.result != null)
                    {
                        transStatus = jsonClass.result.transStatus;
                        if (transStatus == "04")
                        {
                            rs.State = 2;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.result.respCode) ? "交易撤销" : jsonClass.result.respDesc);
                        }
                        else if (transStatus == "00") //支付成功
                        {
                            rs.State = 1;
                            // Desc joins respCode and respDesc with nothing between them, treating
                            // a null or empty part as empty: codes "XX" and "ok" give "XXok".
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.result.respCode) ? "" : jsonClass.result.respCode) + "" + (string.IsNullOrEmpty(jsonClass.result.respDesc) ? "" : jsonClass.result.respDesc);
                        }
                        else if (transStatus == "03")
                        {
                            // Status 03 maps to 0 here but to 3 in QueryOrder, so callers must
                            // read the State codes per method.
                            rs.State = 0;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.result.respCode) ? "" : jsonClass.result.respCode) + "" + (string.IsNullOrEmpty(jsonClass.result.respDesc) ? "" : jsonClass.result.respDesc);
                        }
                        else
                        {
                            // Any status other than 00, 03 and 04, including null, lands here as
                            // State 4.
                            rs.State = 4;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.result.respCode) ? "" : jsonClass.result.respCode) + "" + (string.IsNullOrEmpty(jsonClass.result.respDesc) ? "" : jsonClass.result.respDesc);
                        }
                    }
                    else
                    {
                        // A successful reply with no result body is reported as an error, using
                        // errorMsg or a fixed text.
                        rs.State = -1;
                        rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "支付异常" : jsonClass.errorMsg);
                    }
                }
                else
                {
                    rs.State = 0;
                    rs.Desc = jsonClass.errorCode + ":" + jsonClass.errorMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null settings object or an unreadable expiry date, is
                // logged and returned as State -1 with the full exception text.
                GlobalHelper._Global.WriterErrorLogToDataBase("百富支付异常", "按条码提交订单并支付异常:" + ex.ToString());
                rs = new Tiger.Alipay.Trade.W82OrderResult();
                rs.State = -1;
                rs.Desc = ex.ToString();
            }
            return rs;
        }

        /// <summary>
        /// Asks for the status of the order sent under sheetNo. It maps 00 to State 1, 04 to 2, 03
        /// to 3 and 02 to 5, a refusal to 0, and an unknown status or any error to -1.
        /// </summary>
        public static Tiger.Alipay.Trade.W82QueryResult QueryOrder(string sheetNo)
        {
            Tiger.Alipay.Trade.W82QueryResult rs = new Tiger.Alipay.Trade.W82QueryResult();

            try
            {
                // A fresh timestamp is signed on each call; it is not the time of the original
                // order.
                DateTime dt = DateTime.Now;
                string nowTime = dt.ToString("yyyyMMddHHmmss");

                StringBuilder signBuilder = new StringBuilder();
                string agent = "";
                string result = "";
                BestPayResultInfo jsonClass;

                signBuilder.Append("merchantId=" + _BastPaySettingInfo.MerchantId);

                signBuilder.Append("&merchantNo=" + sheetNo);

                signBuilder.Append("&orderNo=" + sheetNo);

                signBuilder.Append("&orderTimestamp=" + nowTime);

                // The mac is built like the payment mac but without paymentOrg and totalAmount.
                string macStr = "merchantId=" + _BastPaySettingInfo.MerchantId.Trim() + "&merchantNo=" + sheetNo + "&orderNo=" + sheetNo + "&orderTimestamp=" + nowTime + "&key=" + _BastPaySettingInfo.DataKey;

                signBuilder.Append("&mac=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(_BastPaySettingInfo.Encoding.GetBytes(macStr)).ToUpper());

                if (!ZaldeRix.HttpHelper.PostWebRequest(_BastPaySettingInfo.QueryOrderUrl, signBuilder.ToString(), _BastPaySettingInfo.Encoding, ref agent, ref result, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    rs = new Tiger.Alipay.Trade.W82QueryResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                jsonClass = ZaldeRix.JsonTools.JavaJsonToObject<BestPayResultInfo>(result);

                if (jsonClass == null)
                {
                    rs = new Tiger.Alipay.Trade.W82QueryResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                if (jsonClass.success)
                {
                    string transStatus;

                    if (jsonClass.result != null)
                    {
                        transStatus = jsonClass.result.transStatus;

                        if (transStatus == "04")
                        {
                            rs.State = 2;
                            // Unlike SubmitOrderAndPay, every description here comes from the
                            // top-level errorMsg rather than result.respDesc, with a fixed text as
                            // fallback.
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "交易撤销" : jsonClass.errorMsg);
                        }
                        else if (transStatus == "00") //支付成功
                        {
                            rs.State = 1;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "支付成功" : jsonClass.errorMsg);
                        }
                        else if (transStatus == "03")
                        {
                            rs.State = 3;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "交易撤销" : jsonClass.errorMsg);
                        }
                        else if (transStatus == "02")
                        {
                            rs.State = 5;
                            rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "交易失败" : jsonClass.errorMsg);
                        }
                        else
                        {
                            // An unrecognised status, null included, gives -1 here rather than the
                            // 4 used after payment.
                            rs.State = -1;
                            rs.Desc = "未知交易状态";
                        }
                    }
                    else
                    {
                        rs.State = -1;
                        rs.Desc = (string.IsNullOrEmpty(jsonClass.errorMsg) ? "查询异常" : jsonClass.errorMsg);
                    }
                }
                else
                {
                    // A refusal reports errorCode and errorMsg joined by a colon, even when either
                    // one is null or empty.
                    rs.State = 0;
                    rs.Desc = jsonClass.errorCode + ":" + jsonClass.errorMsg;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("百富支付异常", "查询订单异常:" + ex.ToString());
                rs = new Tiger.Alipay.Trade.W82QueryResult();
                rs.State = -1;
                rs.Desc = ex.ToString();
            }
            return rs;
        }

        /// <summary>
        /// Refunds orderAmount against sheetNo. It returns State 1 when the reply's success flag is
        /// set, 0 when it is not, and -1 on transport, parse or unexpected errors. Once a reply
        /// parses, Desc is always errorCode:errorMsg.
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult RefundOrder(string sheetNo, decimal orderAmount)
        {
            Tiger.Alipay.Trade.W82RefundResult rs = new Tiger.Alipay.Trade.W82RefundResult();

            try
            {
                // A new 32-character hex refund number is made on each call, so a retry sends a
                // different refundNo from the previous attempt.
                string outRequestNo = Guid.NewGuid().ToString().Replace("-", "");

                DateTime tempDate = System.DateTime.Now;

                string dateTime = tempDate.ToString("yyyyMMddHHmmss");

                StringBuilder signBuilder = new StringBuilder();
                string refundResult = "";
                string agent = "";

                // The refund amount is converted to cents with the same rounding as payment: 10.00
                // gives 1000.
                int refundAmount = Convert.ToInt32(orderAmount * 100);

                signBuilder.Append("merchantId=" + _BastPaySettingInfo.MerchantId);

                signBuilder.Append("&subMerchantId=" + _BastPaySettingInfo.SubMerchantId);

                // The merchant key is sent in the body as merchantPwd and is also included in the
                // mac.
                signBuilder.Append("&merchantPwd=" + _BastPaySettingInfo.Key);

                signBuilder.Append("&merchantNo=" + sheetNo);

                signBuilder.Append("&orderNo=" + sheetNo);

                signBuilder.Append("&refundNo=" + outRequestNo);

                signBuilder.Append("&refundOrderTimestamp=" + dateTime);

                signBuilder.Append("&refundAmount=" + refundAmount);

                // The ledger is split from the refund amount, so a partial refund is divided by
                // the same percents as a payment.
                signBuilder.Append("&ledgerDetail=" + GetLedgerDetail(refundAmount));

                signBuilder.Append("&channel=" + _BastPaySettingInfo.Channel);

                // The refund mac covers the untrimmed merchantId, merchantPwd, both order numbers,
                // refundNo, the timestamp, the amount and ledgerDetail. GetLedgerDetail is called
                // a second time here and yields the same text as in the body, because it depends
                // only on the amount and the settings.
                string macStr = "merchantId=" + _BastPaySettingInfo.MerchantId + "&merchantPwd=" + _BastPaySettingInfo.Key + "&merchantNo=" + sheetNo + "&orderNo=" + sheetNo + "&refundNo=" + outRequestNo + "&refundOrderTimestamp=" + dateTime + "&refundAmount=" + refundAmount + "&ledgerDetail=" + GetLedgerDetail(refundAmount) + "&key=" + _BastPaySettingInfo.DataKey;

                signBuilder.Append("&mac=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(_BastPaySettingInfo.Encoding.GetBytes(macStr)).ToUpper());

                if (!ZaldeRix.HttpHelper.PostWebRequest(_BastPaySettingInfo.RefundOrderUrl, signBuilder.ToString(), _BastPaySettingInfo.Encoding, ref agent, ref refundResult, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    rs = new Tiger.Alipay.Trade.W82RefundResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                BestPayResultInfo jsonClass = ZaldeRix.JsonTools.JavaJsonToObject<BestPayResultInfo>(refundResult);

                if (jsonClass == null)
                {
                    rs = new Tiger.Alipay.Trade.W82RefundResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                // Only the top-level success flag decides State; no transaction status is read for
                // refunds.
                if (jsonClass.success)
                {
                    rs.State = 1;
                }
                else
                {
                    rs.State = 0;
                }

                rs.Desc = jsonClass.errorCode + ":" + jsonClass.errorMsg;

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("百富支付异常", "订单退款异常:" + ex.ToString());
                rs = new Tiger.Alipay.Trade.W82RefundResult();
                rs.State = -1;
                rs.Desc = ex.ToString();
            }
            return rs;
        }

        /// <summary>
        /// Sends the same request shape as RefundOrder to the reversal URL, with a fresh refundNo,
        /// and maps the reply the same way.
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            Tiger.Alipay.Trade.W82RefundResult rs = new Tiger.Alipay.Trade.W82RefundResult();
            try
            {
                string outRequestNo = Guid.NewGuid().ToString().Replace("-", "");

                DateTime tempDate = System.DateTime.Now;

                string dateTime = tempDate.ToString("yyyyMMddHHmmss");

                StringBuilder signBuilder = new StringBuilder();
                string refundResult = "";
                string agent = "";

                int refundAmount = Convert.ToInt32(orderAmount * 100);

                signBuilder.Append("merchantId=" + _BastPaySettingInfo.MerchantId);

                signBuilder.Append("&subMerchantId=" + _BastPaySettingInfo.SubMerchantId);

                signBuilder.Append("&merchantPwd=" + _BastPaySettingInfo.Key);

                signBuilder.Append("&merchantNo=" + sheetNo);

                signBuilder.Append("&orderNo=" + sheetNo);

                signBuilder.Append("&refundNo=" + outRequestNo);

                signBuilder.Append("&refundOrderTimestamp=" + dateTime);

                signBuilder.Append("&refundAmount=" + refundAmount);

                signBuilder.Append("&ledgerDetail=" + GetLedgerDetail(refundAmount));

                signBuilder.Append("&channel=" + _BastPaySettingInfo.Channel);

                // This mac differs from the refund mac only by leaving out ledgerDetail, although
                // the body still carries it.
                string macStr = "merchantId=" + _BastPaySettingInfo.MerchantId + "&merchantPwd=" + _BastPaySettingInfo.Key + "&merchantNo=" + sheetNo + "&orderNo=" + sheetNo + "&refundNo=" + outRequestNo + "&refundOrderTimestamp=" + dateTime + "&refundAmount=" + refundAmount + "&key=" + _BastPaySettingInfo.DataKey;

                signBuilder.Append("&mac=" + ZaldeRix.MD5Helper.GetMD5HashFromByte(_BastPaySettingInfo.Encoding.GetBytes(macStr)).ToUpper());

                if (!ZaldeRix.HttpHelper.PostWebRequest(_BastPaySettingInfo.ReverseOrderUrl, signBuilder.ToString(), _BastPaySettingInfo.Encoding, ref agent, ref refundResult, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    rs = new Tiger.Alipay.Trade.W82RefundResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                BestPayResultInfo jsonClass = ZaldeRix.JsonTools.JavaJsonToObject<BestPayResultInfo>(refundResult);

                if (jsonClass == null)
                {
                    rs = new Tiger.Alipay.Trade.W82RefundResult();
                    rs.State = -1;
                    rs.Desc = agent;
                    return rs;
                }

                if (jsonClass.success)
                {
                    rs.State = 1;
                }
                else
                {
                    rs.State = 0;
                }

                rs.Desc = jsonClass.errorCode + ":" + jsonClass.errorMsg;

            }
            catch (Exception ex)
            {
                // Logged under its own message, so reversal failures can be told apart from refund
                // failures in the log.
                GlobalHelper._Global.WriterErrorLogToDataBase("百富支付异常", "订单冲正异常:" + ex.ToString());
                rs = new Tiger.Alipay.Trade.W82RefundResult();
                rs.State = -1;
                rs.Desc = ex.ToString();
            }
            return rs;
        }

        /// <summary>
        /// 解析台账详情
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        private static string GetLedgerDetail(decimal amount)
        {
            string ledgerDetail = "";
            try
            {
                StringBuilder builder = new StringBuilder();
                // With no ledger setting there is no split, and the caller sends an empty
                // ledgerDetail.
                if (string.IsNullOrEmpty(_BastPaySettingInfo.LedgerDetail))
                {
                    return ledgerDetail;
                }
                // The setting is a list of name:percent pairs joined by |, for example A:30|B:70.
                var tempLedgerDetailList = _BastPaySettingInfo.LedgerDetail.Split('|');
                // Shares are whole cents: each is its running percent's share rounded down, less what
                // the entries before it got, so shares of percents adding up to 100 add up to amount.
                int percent = 0;
                decimal allotted = 0;
                foreach (var tempLedgerDateil in tempLedgerDetailList)
                {
                    var parentList = tempLedgerDateil.Split(':');
                    // A non-numeric percent makes int.Parse throw, and a pair with no colon throws
                    // on parentList[1]. Either one ends in the catch, and the whole split becomes
                    // empty.
                    percent += int.Parse(parentList[1]);
                    // Traced with A:30|B:70 and 1001 cents: A gets floor(300.3) - 0 = 300, then B
                    // gets floor(1001) - 300 = 701, giving A:300|B:701.
                    decimal share = Math.Floor(percent * amount / 100) - allotted;
                    allotted += share;
                    // The separator is written before every entry except the first.
                    if (builder.Length > 0)
                    {
                        builder.Append("|" + parentList[0] + ":" + share);
                    }
                    else
                    {
                        builder.Append(parentList[0] + ":" + share);
                    }
                }
                ledgerDetail = builder.ToString();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the payment or refund request still goes out
                // with an empty ledgerDetail.
                GlobalHelper._Global.WriterErrorLogToDataBase("百富支付异常", "百富支付-解析台账详情异常:" + ex.ToString());
                ledgerDetail = "";
            }
            return ledgerDetail;
        }
    }
}
