/*
 * Sends an Alipay trade refund for one order and turns the gateway's reply into a W82RefundResult.
 * The request body is built as a JSON string, sent through the shared client, and the response
 * code picks the result state and description. Each known failure code gets a fixed Chinese
 * message, and any other code is marked as cancelled. Results are normalized and logged. Any
 * exception while sending or mapping is turned into an error result instead of being thrown, so
 * the caller always gets an object back.
 */
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using System;
using System.Runtime.CompilerServices;
using Tiger.Alipay.Trade;
using RalriTix.Client.Model;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RefundResult ReFundOrder(object tradeNo, object sheetNo, decimal amount)
        {
            // The object returned to the caller; it is replaced outright if an exception is
            // caught.
            W82RefundResult re = new W82RefundResult();
            // If this yields null, string concatenation writes it as an empty trade_no value, "".
            var tradeno = tradeNo.ToStrOrNull();
            var req = new AlipayTradeRefundRequest();
            var outtradeno = sheetNo.ToStrOrNull();
            // A sheet number of three or more characters is sent as out_trade_no. Shorter or null
            // values, such as "12", send a JSON null instead, leaving trade_no to identify the
            // trade.
            if (outtradeno != null && outtradeno.Length > 2)
            {
                // The amount goes in unquoted as a JSON number. out_request_no is a new GUID in
                // "N" format (32 hex digits, no hyphens), so every call sends a different request
                // number.
                req.BizContent = "{" +
        "\"out_trade_no\":\"" + outtradeno + "\"," +
        "\"trade_no\":\"" + tradeno + "\"," +
        "\"refund_amount\": " + amount.ToString() + "," +

        "      \"out_request_no\":\"" + Guid.NewGuid().ToString("N") + "\"" +
        "  }";
            }
            else
            {
                req.BizContent = "{" +
        "\"out_trade_no\":null," +
        "\"trade_no\":\"" + tradeno + "\"," +
        "\"refund_amount\": " + amount.ToString() + "," +
        "      \"out_request_no\":\"" + Guid.NewGuid().ToString("N") + "\"" +
        "  }";
            }

            try
            {
                var zfbSDKDoJava = GlobalHelper._Global.GetAppData("zfbSDKDo");

                // The call goes through the client field cast to IAopClient; transport or SDK
                // failures land in the catch block.
                var response = ((IAopClient)client).Execute(req);

                string state = response.Code;
                // Fields are gathered in a separate result first and copied into re only after
                // null values are cleaned up below.
                W82RefundResult re2 = new W82RefundResult();
                switch (state)
                {
                    // Gateway code 40004 keeps the gateway's own Msg as the description.
                    case "40004":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = response.Msg;
                        break;
                    // Code 10000 is the only case mapped to ST_SUCCESS.
                    case "10000":
                        re2.State = W82RefundResult.ST_SUCCESS;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = response.Msg;
                        break;
                    // Each ACQ.* case below sets ST_ERROR and replaces the gateway message with a
                    // fixed Chinese text.
                    case "ACQ.REASON_TRADE_BEEN_FREEZEN":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "请求退款失败，买家账户被冻结。";
                        break;
                    case "ACQ.TRADE_HAS_CLOSE":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "交易已关闭，不支持退款。";
                        break;
                    case "ACQ.TRADE_HAS_FINISHED":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "交易已完结，不支持退款。";
                        break;
                    case "ACQ.TRADE_STATUS_ERROR":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "交易状态不合法。";
                        break;
                    case "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "退款金额与支付金额不一致。";
                        break;
                    case "ACQ.REASON_TRADE_REFUND_FEE_ERR":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "退款金额大于可退余额。";
                        break;
                    case "ACQ.INVALID_PARAMETER":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "参数无效。";
                        break;
                    case "ACQ.SYSTEM_ERROR":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "支付宝处理失败，请更换订单号或者走交易查询流程确认订单状态。";
                        break;

                    case "ACQ.ERROR_BALANCE_NOT_ENOUGH":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "卖家支付宝余额不足。";
                        break;
                    case "ACQ.CONTEXT_INCONSISTENT":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "交易信息被篡改。";
                        break;
                    case "ACQ.TRADE_ROLE_ERROR":
                        re2.State = W82RefundResult.ST_ERROR;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = "交易账户与退款账户不匹配。";
                        break;
                    // Unlisted codes become ST_CANCEL and join three fields with "|". For example,
                    // Msg "Business Failed" with SubCode "X" and a null SubMsg gives "Business
                    // Failed|X|", because null concatenates as empty.
                    default:
                        re2.State = W82RefundResult.ST_CANCEL;
                        re2.TradeNO = response.TradeNo;
                        re2.Code = response.Code;
                        re2.BuyerLogonID = (response.BuyerLogonId == null ? "" : response.BuyerLogonId);
                        re2.Desc = response.Msg + "|" + response.SubCode + "|" + response.SubMsg;
                        break;
                }

                // Desc and TradeNO are forced to "" so that the log line and callers never see
                // null. BuyerLogonID is already non-null because every case substitutes "".
                if (re2.Desc == null)
                    re2.Desc = "";
                if (re2.TradeNO == null)
                    re2.TradeNO = "";
                re.State = re2.State;
                re.TradeNO = re2.TradeNO;
                re.BuyerLogonID = re2.BuyerLogonID;
                // Caps the buyer login id at 40 characters; a 45-character id keeps only its first
                // 40.
                if (re.BuyerLogonID.Length > 40)
                    re.BuyerLogonID = re.BuyerLogonID.Substring(0, 40);
                re.Desc = re2.Desc;
                re.Code = re2.Code;

                // Every reply that the switch handles is logged with code, message, trade number,
                // buyer id and state.
                Tiger.Utility.LogUtility.WriteSysLog("--支付退款返回：\r\n  code:" + re.Code + " mess:" + re.Desc + " tradeNo:" + re.TradeNO + " buyerLogonId:" + re.BuyerLogonID + " state:" + re.State);
            }
            catch (Exception ex)
            {
                // Starts over with a fresh result, so no partly copied response fields survive.
                // The exception text becomes the description and the state is ST_ERROR.
                re = new W82RefundResult();
                re.Desc = "Tiger.SDK系统出现异常，请检查您SDK的参数是否正确，" + ex.ToString();
                re.State = W82RefundResult.ST_ERROR;
                // When the exception text mentions Hashtable, the description is replaced by the
                // "RFS_40" resource text, with "订单可能在其他终端支付，请重新汇总并刷新列表" as its second argument.
                if (ex.ToString().Contains("Hashtable"))
                {
                    re.Desc = GlobalHelper._Global.Res("RFS_40", "订单可能在其他终端支付，请重新汇总并刷新列表", "当前状态不正确，无法退款|Hashtable");
                }
                else
                {
                    // In this branch, re.Desc stays the SDK exception message set above.
                    GlobalHelper._Global.Res("RFS_40", "订单参数错误，请联系管理人员！", "res.Message.Error|" + ex.ToString());
                }
            }
            // Returns a non-null result on every path: the mapped response or the exception
            // result.
            return re;
        }
    }
}
