/*
 * Queries the state of a single payment order through WxPayApi.OrderQuery and translates the reply
 * into a Tiger.Alipay.Trade.W82QueryResult with a numeric State and a Chinese Desc. The order is
 * looked up by transaction_id or, failing that, out_trade_no. A reply whose return_code and
 * result_code are both SUCCESS is mapped by trade_state; otherwise err_code, then return_code,
 * decide the error text. When isFacePay is set, the returned TradeNO always starts with "F". Any
 * exception is logged to the database and reported as State -1.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Tiger.MiddleWare.Service.BLL.lib;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.business
{
    public class OrderQuery
    {
        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="transaction_id"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="isFacePay"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82QueryResult Run(string branchNo, string transaction_id, string out_trade_no, bool isFacePay = false)
        {
            Tiger.Alipay.Trade.W82QueryResult res = new Tiger.Alipay.Trade.W82QueryResult();
            try
            {
                // With neither identifier there is nothing to send, so State 0 is returned before
                // any API call.
                if (string.IsNullOrEmpty(transaction_id) && string.IsNullOrEmpty(out_trade_no))
                {
                    res.State = 0;
                    res.Desc = "订单号不能为空";
                    return res;
                }

                WxPayData data = new WxPayData();
                // When both identifiers are given, transaction_id wins and out_trade_no is not
                // sent.
                if (!string.IsNullOrEmpty(transaction_id))
                {
                    //改值用于业务订单的查询
                    data.SetValue("transaction_id", transaction_id);
                }
                else
                {
                    data.SetValue("out_trade_no", out_trade_no);
                }

                // branchNo and isFacePay are passed straight through, together with the value 30.
                WxPayData result = WxPayApi.OrderQuery(branchNo, data, 30, isFacePay);
                // Both codes must be SUCCESS before trade_state is read. If return_code or
                // result_code comes back null, the ToString call throws and the catch below
                // produces State -1.
                if (result.GetValue("return_code").ToString() == "SUCCESS" && result.GetValue("result_code").ToString() == "SUCCESS")
                {
                    string status = result.GetValue("trade_state").ToString();
                    // State values set here: 1 for paid, 2 for refund, not paid or pay error, 4
                    // for closed or revoked, and 5 while the user is still paying.
                    switch (status)
                    {
                        case "SUCCESS":
                            {
                                res.State = 1;
                                res.BuyerLogonID = result.GetValue("openid").ToString();
                                res.TradeNO = result.GetValue("transaction_id").ToString();

                                // A fee that is absent or fails to parse stays 0 rather than
                                // failing the query.
                                decimal totalFee = 0;
                                if (result.GetValue("total_fee") != null)
                                    decimal.TryParse(result.GetValue("total_fee").ToString(), out totalFee);

                                decimal cashFee = 0;
                                if (result.GetValue("cash_fee") != null)
                                    decimal.TryParse(result.GetValue("cash_fee").ToString(), out cashFee);

                                // Fees arrive in the smallest currency unit and are divided by
                                // 100. For example, total_fee 1234 and cash_fee 1000 give
                                // "none=12.34,refund_fee=10,".
                                res.ExtendParams = "none=" + ((float)totalFee / 100f).ToString() + ",refund_fee=" + ((float)cashFee / 100f).ToString() + ",";
                                res.Desc = "支付成功";
                                break;
                            }
                        case "CLOSED":
                            res.State = 4;
                            res.Desc = "已关闭";
                            break;
                        case "REFUND":
                            res.State = 2;
                            res.Desc = "转入退款";
                            break;
                        case "NOTPAY":
                            res.State = 2;
                            res.Desc = "未支付";
                            break;
                        case "REVOKED":
                            res.State = 4;
                            res.Desc = "已撤销";
                            break;
                        case "PAYERROR":
                            res.State = 2;
                            res.Desc = "支付失败";
                            break;
                        case "USERPAYING":
                            res.State = 5;
                            res.Desc = "付款中";
                            break;
                        // State is not assigned here, so it keeps whatever value the new result
                        // object started with.
                        default:
                            res.Desc = result.GetValue("coupon_fee").ToString() + "，状态：" + status;
                            break;
                    }
                }
                else if (result.GetValue("err_code") != null)
                {
                    string errCode = result.GetValue("err_code").ToString();
                    switch (errCode)
                    {
                        case "ORDERNOTEXIST":
                            res.State = 0;
                            res.Desc = "订单不存在";
                            break;
                        case "SYSTEMERROR":
                            res.State = 0;
                            res.Desc = "系统错误";
                            break;
                        default:
                            res.State = 0;
                            // A missing err_code_des becomes an empty string, so the error code
                            // still appears in Desc.
                            res.Desc = (result.GetValue("err_code_des") == null ? "" : result.GetValue("err_code_des").ToString()) + "，错误码：" + errCode;
                            break;
                    }
                }
                else
                {
                    string returnCode = result.GetValue("return_code").ToString();
                    if (returnCode == "FAIL")
                    {
                        res.State = 0;
                        res.Desc = string.Concat(result.GetValue("coupon_fee") == null ? "" : result.GetValue("coupon_fee"), result.GetValue("OpenID"));
                    }
                    else
                    {
                        // If return_code is neither SUCCESS-with-success nor FAIL, and no err_code
                        // is present, State 4 is reported.
                        res.State = 4;
                        res.Desc = "查询失败：" + (result.GetValue("OpenID") == null ? "" : result.GetValue("OpenID"));
                    }
                }

                // The prefix is also added after a failed query, in which case TradeNO becomes
                // just "F".
                if (isFacePay)
                {
                    if (!string.IsNullOrEmpty(res.TradeNO))
                        res.TradeNO = "F" + res.TradeNO;
                    else
                        res.TradeNO = "F";
                }
            }
            catch (Exception ex)
            {
                res.State = -1;
                // Desc holds whatever text the logging call returns, not the raw exception
                // message.
                res.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("退款", "提交退款发生异常" + ex.Message);
            }
            return res;
        }
    }
}
