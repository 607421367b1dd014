/*
 * Sends a WeChat Pay refund request for an order and turns the gateway reply into a
 * W82RefundResult with a numeric State and a text Desc. Both overloads take the same path: pick
 * the order identifier, fill a WxPayData request, call WxPayApi.Refund, write request and reply to
 * the pay log, then map the return and error codes. State ends as 1 for success, 0 for a known
 * failure, -1 for a missing identifier, a refund still in progress or any exception, and 4 for an
 * unknown outcome. The overloads differ only in where the refund number comes from and which reply
 * field fills TradeNO.
 */
using System;

using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL.lib;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service.BLL.business
{
    public class Refund
    {
        
        
        /// <summary>
        /// Generates a fresh out_refund_no on every call, so two calls for the same order send two
        /// different refund numbers.
        /// </summary>
        public static W82RefundResult Run(string branchNo, string transaction_id, string out_trade_no, int total_fee, int refund_fee,bool isFacePay=false)
        {
            WxPayData data = null;
            // Holds the value handed back from both the normal path and the catch block.
            W82RefundResult r = default(W82RefundResult);
            try
            {
                W82RefundResult result = new W82RefundResult();
                // transaction_id wins when both identifiers are given; out_trade_no is used only
                // when transaction_id is null or empty.
                if (!string.IsNullOrEmpty(transaction_id))//微信支付单号
                {
                    data = new WxPayData();
                    data.SetValue("transaction_id", transaction_id);//微信订单号
                    data.SetValue("out_refund_no", WxPayApi.GenerateOutTradeNo());//退款单号

                }
                else if (!string.IsNullOrEmpty(out_trade_no))//第三方支付单号
                {
                    data = new WxPayData();
                    data.SetValue("out_trade_no", out_trade_no);//同意进件订单号
                    data.SetValue("out_refund_no", WxPayApi.GenerateOutTradeNo());//退款单号
                }
                else
                {
                    // Returned before any request is built, so nothing is sent or logged when both
                    // identifiers are missing.
                    result.State = -1;
                    result.Desc = "订单号不能为空";
                    return result;
                }

                // The total sent is never below the refund amount: with total_fee 100 and
                // refund_fee 150 the request carries total_fee 150, while with total_fee 200 and
                // refund_fee 150 it keeps 200.
                var total_fee_tmp= total_fee < refund_fee ? refund_fee : total_fee;
                data.SetValue("total_fee", total_fee_tmp);//订单下单总金额
                data.SetValue("refund_fee", refund_fee);//退款金额
                data.SetValue("op_user_id", WxPayConfig.MCHID);//操作员

                // Taken before the call so that the log line below shows both the start time and,
                // from a second DateTime.Now, the time the reply came back.
                DateTime now = DateTime.Now;
                    
                WxPayData refund = WxPayApi.Refund(branchNo,data,30,isFacePay);//调用退款接口

                // Logs the identifiers, the request in URL form and the reply, before the reply is
                // inspected, so failed and unknown outcomes are recorded too.
                GlobalHelper._Global.WriterPayLogToDataBase("微信支付调用:\r\n" + now.ToString("[yyyy-MM-dd HH:mm:ss]") + "\r\n调用微信支付\r\n" + DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]") + "\r\n交易:【微信退款】【" + transaction_id + "|" + out_trade_no + "】\r\n\r\n" + data.ToUrl() + "\r\n\r\n", refund.ToUrl());//写入数据日志

                // Success needs both the communication code and the business code to be SUCCESS;
                // any other combination falls to the error mapping below.
                if (refund.GetValue("return_code").ToString() == "SUCCESS" && refund.GetValue("result_code").ToString() == "SUCCESS")
                {
                    result.State = 1;
                    result.Desc = "退款成功";
                    result.Code = refund.GetValue("return_code").ToString();
                    // This overload reports the payment transaction_id from the reply as TradeNO.
                    result.TradeNO = refund.GetValue("transaction_id").ToString();
                }
                else
                {
                    string status = "";

                    // A business error code takes precedence; only when err_code is absent is
                    // return_code examined.
                    if (refund.GetValue("err_code") != null)
                    {
                        status = refund.GetValue("err_code").ToString();

                        // An in-progress refund is reported as State -1, the same value used for
                        // bad input and exceptions, with the gateway's description attached.
                        if (status == "REFUNDINPROGRESS")
                        {
                            result.State = -1;
                            result.Desc = status + ":" + refund.GetValue("err_code_des").ToString();
                        }
                        else if (status == "ERROR_CODE_1")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(1)";
                        }
                        else if (status == "ERROR_CODE_2")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(2)";
                        }
                        else if (status == "ERROR_CODE_3")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(3)";
                        }
                        else if (status == "ERROR_CODE_4")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(4)";
                        }
                        else
                        {
                            // Error codes not listed above are passed through as
                            // "code:description" with State 4.
                            result.State = 4;
                            result.Desc = refund.GetValue("err_code") + ":" + refund.GetValue("err_code_des");
                        }
                    }
                    else
                    {
                        // Reached also when return_code is SUCCESS but result_code is not and no
                        // err_code was sent; that case lands in the State 4 branch.
                        status = refund.GetValue("return_code").ToString();

                        if (status == "FAIL")
                        {
                            result.State = 0;
                            // A missing err_code_des is replaced by an empty string so Desc is
                            // just return_msg.
                            result.Desc = (refund.GetValue("err_code_des") == null ? "" : refund.GetValue("err_code_des")) + "" + refund.GetValue("return_msg");
                        }
                        else
                        {
                            result.State = 4;
                            result.Desc = "退款状态未知：" + (refund.GetValue("return_msg") == null ? "" : refund.GetValue("return_msg"));
                        }
                    }
                }


                // Assigned only after every branch has set State and Desc, so an exception partway
                // leaves r to the catch block.
                r = result;


            }
            catch (Exception ex)
            {
                // Any exception, including one from reading a reply field, becomes State -1; Desc
                // is whatever text the error logger returns.
                r = new W82RefundResult()
                {
                    State = -1,
                    Desc = GlobalHelper._Global.WriterErrorLogToDataBase("流水：[微信支付] 撤销交易", "出错：" + ex.Message)
                };
            }
            return r;

        }

        /// <summary>
        /// Same flow as the overload above, except the caller supplies out_refund_no and TradeNO is
        /// taken from the reply's refund_id.
        /// </summary>
        public static W82RefundResult Run(string branchNo, string transaction_id, string out_trade_no,string out_refund_no, int total_fee, int refund_fee, bool isFacePay = false)
        {
            WxPayData data = null;
            W82RefundResult r = default(W82RefundResult);
            try
            {
                W82RefundResult result = new W82RefundResult();
                // Only the order identifier is set here; out_refund_no is added later together
                // with the amounts, after the empty-identifier check.
                if (!string.IsNullOrEmpty(transaction_id))//微信支付单号
                {
                    data = new WxPayData();
                    data.SetValue("transaction_id", transaction_id);//微信订单号
                }
                else if (!string.IsNullOrEmpty(out_trade_no))//第三方支付单号
                {
                    data = new WxPayData();
                    data.SetValue("out_trade_no", out_trade_no);//同意进件订单号
                }
                else
                {
                    result.State = -1;
                    result.Desc = "订单号不能为空";
                    return result;
                }

                // Same rule as in the first overload: the total sent is the larger of total_fee
                // and refund_fee.
                var total_fee_tmp = total_fee < refund_fee ? refund_fee : total_fee;

                data.SetValue("total_fee", total_fee_tmp);//订单下单总金额
                data.SetValue("refund_fee", refund_fee);//退款金额
                // Sent exactly as passed in, with no check for null or empty.
                data.SetValue("out_refund_no", out_refund_no);//退款单号
                data.SetValue("op_user_id", WxPayConfig.MCHID);//操作员

                DateTime now = DateTime.Now;

                WxPayData refund = WxPayApi.Refund(branchNo, data,30, isFacePay);//调用退款接口

                // The log key includes out_refund_no as a third field so entries can be matched to
                // the caller's refund number.
                GlobalHelper._Global.WriterPayLogToDataBase("微信支付调用:\r\n" + now.ToString("[yyyy-MM-dd HH:mm:ss]") + "\r\n调用微信支付\r\n" + DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]") + "\r\n交易:【微信退款】【" + transaction_id + "|" + out_trade_no + "|" + out_refund_no + "】\r\n\r\n" + data.ToUrl() + "\r\n\r\n", refund.ToUrl());//写入数据日志

                if (refund.GetValue("return_code").ToString() == "SUCCESS" && refund.GetValue("result_code").ToString() == "SUCCESS")
                {
                    result.State = 1;
                    result.Desc = "退款成功";
                    result.Code = refund.GetValue("return_code").ToString();
                    // Unlike the first overload, TradeNO here is the refund_id from the reply
                    // rather than the payment transaction_id.
                    result.TradeNO = refund.GetValue("refund_id").ToString();
                }
                else
                {
                    string status = "";

                    // Same error mapping as the first overload: known ERROR_CODE values give State
                    // 0, REFUNDINPROGRESS gives -1, others give 4.
                    if (refund.GetValue("err_code") != null)
                    {
                        status = refund.GetValue("err_code").ToString();

                        if (status == "REFUNDINPROGRESS")
                        {
                            result.State = -1;
                            result.Desc = status + ":" + refund.GetValue("err_code_des").ToString();
                        }
                        else if (status == "ERROR_CODE_1")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(1)";
                        }
                        else if (status == "ERROR_CODE_2")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(2)";
                        }
                        else if (status == "ERROR_CODE_3")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(3)";
                        }
                        else if (status == "ERROR_CODE_4")
                        {
                            result.State = 0;
                            result.Desc = status + ":退款失败(4)";
                        }
                        else
                        {
                            result.State = 4;
                            result.Desc = refund.GetValue("err_code") + ":" + refund.GetValue("err_code_des");
                        }
                    }
                    else
                    {
                        // With no err_code, FAIL means the request itself was rejected; any other
                        // return_code leaves the refund state unknown.
                        status = refund.GetValue("return_code").ToString();

                        if (status == "FAIL")
                        {
                            result.State = 0;
                            result.Desc = (refund.GetValue("err_code_des") == null ? "" : refund.GetValue("err_code_des")) + "" + refund.GetValue("return_msg");
                        }
                        else
                        {
                            result.State = 4;
                            result.Desc = "退款状态未知：" + (refund.GetValue("return_msg") == null ? "" : refund.GetValue("return_msg"));
                        }
                    }
                }

                r = result;
            }
            catch (Exception ex)
            {
                // The description logged for a failure here is the same as in the first overload,
                // so log entries alone do not show which overload failed.
                r = new W82RefundResult()
                {
                    State = -1,
                    Desc = GlobalHelper._Global.WriterErrorLogToDataBase("流水：[微信支付] 撤销交易", "出错：" + ex.Message)
                };
            }
            return r;

        }
    }
}
