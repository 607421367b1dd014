/*
 * Sends a refund request for an earlier Alipay payment and turns the reply into a W82RefundResult.
 * ReFundOrder builds a JSON body from the Alipay trade number (or the Tiger pay sheet number if
 * that is empty), the refund sheet number and the amount. It passes the body and a two-character
 * prefix to Refund, then logs the raw response. The response's Code or SubCode becomes a numeric
 * State and a description by comparing CRC32 values of the code strings against fixed constants.
 * Exceptions are caught and returned as State 0 with the message logged.
 */
using System;
using System.Text;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Newtonsoft.Json;
using Tiger.Alipay.Trade;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    internal partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// Alipay 退款
        /// </summary>
        /// <param name="alypayTradeNo">下单时,Alipay 返佣的 付款单号 (非退款单号)</param>
        /// <param name="ixdenexPaySheetNo">下单时的 付款单 (非退款单)</param>
        /// <param name="ixdenexRefundSheetNo">使用Tiger 退款时, 每次都新建一个Tiger退款单</param>
        public static W82RefundResult ReFundOrder(object alypayTradeNo, object ixdenexPaySheetNo, object ixdenexRefundSheetNo, decimal amount)
        {
            W82RefundResult RtnResult = new W82RefundResult();
            try
            {
                // With both identifiers empty there is nothing to locate the trade by, so the
                // method returns State 0 with PARAM_ERROR and Refund is never called.
                if (alypayTradeNo.IsNullOrEmpty() && ixdenexPaySheetNo.IsNullOrEmpty())
                {
                    RtnResult.State = 0;
                    RtnResult.Code = "PARAM_ERROR";
                    RtnResult.Desc = "缺少付款单号";
                    RtnResult.TradeNO = (string)alypayTradeNo;
                    RtnResult.BuyerLogonID = "";
                    return RtnResult;
                }

                StringBuilder Sbody = new StringBuilder();
                Sbody.Append("{");
                // trade_no takes precedence, and out_trade_no is sent only when the Alipay number
                // is empty; the body never carries both.
                if (!alypayTradeNo.IsNullOrEmpty())
                {
                    Sbody.Append("\"trade_no\":\"" + alypayTradeNo + "\",");
                }
                else
                {
                    Sbody.Append("\"out_trade_no\":\"" + ixdenexPaySheetNo + "\",");
                }
                Sbody.Append("\"out_request_no\":\"" + ixdenexRefundSheetNo.TorStr() + "\",");
                // Example: trade "T1", refund sheet "RF01" and amount 10.50m give
                // {"trade_no":"T1","out_request_no":"RF01","refund_amount":"10.50"}.
                Sbody.Append("\"refund_amount\":\"" + amount.ToString() + "\"}");

                string RefundOrderID = "";
                // The prefix comes from the pay sheet first, then the refund sheet. Each must be
                // longer than two characters, so "AB123" yields "AB", while a bare "AB" is skipped
                // and can leave the prefix empty.
                if (!ixdenexPaySheetNo.IsNullOrEmpty() && ixdenexPaySheetNo.TorStr().Length > 2)
                {
                    RefundOrderID = ixdenexPaySheetNo.ToString().Substring(0, 2);
                }
                else if (!ixdenexRefundSheetNo.IsNullOrEmpty() && ixdenexRefundSheetNo.TorStr().Length > 2)
                {
                    RefundOrderID = ixdenexRefundSheetNo.ToString().Substring(0, 2);
                }

                AlipayTradeRefundResponse RtnMsg = Refund(Sbody.ToString(), RefundOrderID);

                // Logging happens before the null check, so a missing response is recorded too,
                // serialized as "null".
                GlobalHelper._Global.WriteLog("支付宝退款 付款单:" + ixdenexPaySheetNo + "," + " 退款单:" + ixdenexRefundSheetNo + "", JsonConvert.SerializeObject(RtnMsg));

                // State -1 separates "no reply at all" from a business failure, which uses State
                // 0.
                if (RtnMsg == null)
                {
                    RtnResult.Code = "NO_RESPONSE";
                    RtnResult.State = -1;
                    RtnResult.Desc = "支付宝退款无返回";
                    return RtnResult;
                }

                RtnResult.TradeNO = RtnMsg.TradeNo;
                // Logon id and user id are joined with a space and then cut to at most 40
                // characters.
                RtnResult.BuyerLogonID = RtnMsg.BuyerLogonId + " " + (RtnMsg.BuyerUserId.IsNullOrEmpty() ? "" : RtnMsg.BuyerUserId);

                if (RtnResult.BuyerLogonID.TorStr().Length > 40)
                {
                    RtnResult.BuyerLogonID = RtnResult.BuyerLogonID.Substring(0, 40);
                }

                // When Code is non-empty its hash alone picks State 1, 2 or otherwise 4. Code and
                // Msg are copied as-is, SubCode is ignored and the method returns here.
                if (!string.IsNullOrEmpty(RtnMsg.Code))
                {
                    uint CodeCRC = CRC32.GetValue(RtnMsg.Code);
                    if (CodeCRC == 0xBF934621)
                    {
                        RtnResult.State = 1;
                    }
                    else if (CodeCRC == 0xD1BA047D)
                    {
                        RtnResult.State = 2;
                    }
                    else
                    {
                        RtnResult.State = 4;
                    }
                    RtnResult.Code = RtnMsg.Code;
                    RtnResult.Desc = RtnMsg.Msg;
                    return RtnResult;
                }

                // Reached only when Code is empty. State is 0, and the SubCode hash may swap the
                // SubMsg description for a fixed Chinese message.
                RtnResult.State = 0;
                RtnResult.Code = RtnMsg.SubCode;
                RtnResult.Desc = RtnMsg.SubMsg;

                string ErrCode = RtnMsg.SubCode.TorStr();
                uint ErrCodeCRC = CRC32.GetValue(ErrCode);
                switch (ErrCodeCRC)
                {
                    case 0xBF94A11E:
                        RtnResult.Desc = "执行错误，请立即调用查询订单API，根据返回结果来判断下 一步的操作逻辑";
                        break;
                    case 0xA5E3F67E:
                        RtnResult.Desc = "系统错误 (系统异常，请立即调用查询订单API，查询当前请求的处理 情况)";
                        break;
                    case 0x9E930650:
                        RtnResult.Desc = "用户帐号不存在";
                        break;
                    case 0xC2C9283:
                        RtnResult.Desc = "登录账号被冻结";
                        break;
                    case 0xA694C6F7:
                    case 0x9EDA981D:
                        RtnResult.Desc = "不存在的交易";
                        break;
                    case 0x2A4CA023:
                        RtnResult.Desc = "订单不可退款 (表示订单金额为零。例如：订单全部使用积分、优 惠券支付时返回该错误码)";
                        break;
                    case 0x9A1DC601:
                        RtnResult.Desc = "交易状态被修改";
                        break;
                    case 0x6D9A5888:
                        RtnResult.Desc = "交易已经被全额退款";
                        break;
                    case 0xE3F5B9FE:
                        RtnResult.Desc = "交易信息被篡改";
                        break;
                    case 0x8C161E8D:
                        RtnResult.Desc = "卖家余额不足";
                        break;
                    case 0xE3EC4C4A:
                        RtnResult.Desc = "退款请求号重复";
                        break;
                    case 0xBAAEBF05:
                        RtnResult.Desc = "卖家余额不足";
                        break;
                    default:
                        // For an unrecognised SubCode, Desc joins SubCode, SubMsg and Msg with
                        // spaces, turning empty parts into empty strings.
                        RtnResult.Desc = string.Format("{0} {1} {2}",
                            RtnMsg.SubCode.IsNullOrEmpty() ? "" : RtnMsg.SubCode,
                            RtnMsg.SubMsg.IsNullOrEmpty() ? "" : RtnMsg.SubMsg,
                            RtnMsg.Msg.IsNullOrEmpty() ? "" : RtnMsg.Msg);
                        break;
                }

                return RtnResult;
            }
            catch (Exception ex)
            {
                // A fresh result discards fields such as TradeNO that were set before the
                // exception.
                RtnResult = new W82RefundResult();
                RtnResult.Desc = "支付宝退款异常:" + ex.Message;
                RtnResult.State = 0;
                // If the exception text contains "超时", Desc takes the return value of
                // WriteErrorLog, and the logged text asks to query the refund result later. Other
                // exceptions keep the short message in Desc and are only logged.
                if (ex.ToString().Contains("超时"))
                {
                    RtnResult.Desc = GlobalHelper._Global.WriteErrorLog("Alipay", "支付宝退款异常:" + ex.ToString() + " (请稍后查询退款结果)");
                }
                else
                {
                    GlobalHelper._Global.WriteErrorLog("Alipay", "支付宝退款异常:" + ex.ToString());
                }
                return RtnResult;
            }
        }
    }
}
