/*
 * Builds a refund request from a sheet number, trade number, refund request number and amount,
 * passes it as JSON with the branch to Refund, and turns the response into a W82RefundResult.
 * State carries the outcome: 1 for code 10000, 2 for 40004, 4 for other codes, 0 when the response
 * has no code or an exception occurs, and -1 when no response comes back. Desc is refined from the
 * sub code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    internal partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// The identifiers arrive as object and are cast to string only when not empty, so a
        /// non-string value throws and ends in the catch block with State 0.
        /// </summary>
        public static W82RefundResult ReFundOrder(object branch_no, object sheet_no, object trade_no, object re_sheet_no,
            decimal amount)
        {
            AlipayTradeRefundResponse result = null;
            W82RefundResult copy;
            try
            {
                Dictionary<string, string> para = new Dictionary<string, string>();

                if (!CommUtils.isEmpty(sheet_no)) para.Add("out_trade_no", (string)sheet_no);
                if (!CommUtils.isEmpty(trade_no)) para.Add("trade_no", (string)trade_no);
                if (!CommUtils.isEmpty(re_sheet_no)) para.Add("out_request_no", (string)re_sheet_no);
                // The refund amount is added even when every identifier was skipped, so the
                // request always carries at least this key.
                para.Add("refund_amount", amount.ToString());

                result = Refund(para.ToJson(), branch_no);
                GlobalHelper._Global.WriteLog("Refund " + sheet_no + " response: ", result.ToJson());

                // A missing response gives Code "-1" and State -1, the only path that sets Code
                // without reading the response.
                if (result == null)
                {
                    W82RefundResult none = new W82RefundResult();
                    none.Code = "-1";
                    none.State = -1;
                    none.Desc = "系统异常";
                    return none;
                }

                W82RefundResult r = new W82RefundResult();
                // An empty Code means the outcome is read from SubCode and SubMsg instead, and
                // this flag is checked again below to rewrite Desc.
                bool noCode = string.IsNullOrEmpty(result.Code);
                if (noCode)
                {
                    r.State = 0;
                    r.Code = result.SubCode;
                    r.Desc = result.SubMsg;
                }
                else
                {
                    // Only codes 10000 and 40004 have their own State, and any other non-empty
                    // code falls to 4.
                    switch (result.Code)
                    {
                        case "10000":
                            r.State = 1;
                            break;

                        case "40004":
                            r.State = 2;
                            break;

                        default:
                            r.State = 4;
                            break;
                    }
                    r.Code = result.Code;
                    r.Desc = result.Msg;
                }

                // The trade number and buyer account are copied on every path, whatever the code.
                r.TradeNO = result.TradeNo;
                //用户的支付宝账号
                r.BuyerLogonID = result.BuyerLogonId + "/" + (CommUtils.isEmpty(result.BuyerUserId) ? "Unknown" : result.BuyerUserId);
                // The joined value is capped at 40 characters; for example, a 30-character logon
                // id, the slash and a 16-digit user id make 47, cut to the first 40.
                if (r.BuyerLogonID.Length > 40) r.BuyerLogonID = r.BuyerLogonID.Substring(0, 40);

                if (noCode)
                {
                    // Each sub code and its _ALT twin share one fixed description that replaces
                    // the SubMsg set earlier.
                    switch (result.SubCode)
                    {
                        case "SUB_CODE_01":
                        case "SUB_CODE_01_ALT":
                            r.Desc = "SUB_CODE_01_DESC";
                            break;

                        case "SUB_CODE_02":
                        case "SUB_CODE_02_ALT":
                            r.Desc = "SUB_CODE_02_DESC";
                            break;

                        case "SUB_CODE_03":
                        case "SUB_CODE_03_ALT":
                            r.Desc = "SUB_CODE_03_DESC";
                            break;

                        case "SUB_CODE_04":
                        case "SUB_CODE_04_ALT":
                            r.Desc = "SUB_CODE_04_DESC";
                            break;

                        case "SUB_CODE_05":
                        case "SUB_CODE_05_ALT":
                            r.Desc = "SUB_CODE_05_DESC";
                            break;

                        case "SUB_CODE_06":
                        case "SUB_CODE_06_ALT":
                            r.Desc = "SUB_CODE_06_DESC";
                            break;

                        case "SUB_CODE_07":
                        case "SUB_CODE_07_ALT":
                            r.Desc = "SUB_CODE_07_DESC";
                            break;

                        case "SUB_CODE_08":
                        case "SUB_CODE_08_ALT":
                            r.Desc = "SUB_CODE_08_DESC";
                            break;

                        case "SUB_CODE_09":
                        case "SUB_CODE_09_ALT":
                            r.Desc = "SUB_CODE_09_DESC";
                            break;

                        case "SUB_CODE_10":
                        case "SUB_CODE_10_ALT":
                            r.Desc = "SUB_CODE_10_DESC";
                            break;

                        default:
                            // Unknown sub codes keep their raw text as SubCode/SubMsg/Body with
                            // empty parts left blank, so a response lacking all three gives "//".
                            r.Desc = string.Format("{0}/{1}/{2}",
                                CommUtils.isEmpty(result.SubCode) ? "" : result.SubCode,
                                CommUtils.isEmpty(result.SubMsg) ? "" : result.SubMsg,
                                CommUtils.isEmpty(result.Body) ? "" : result.Body);
                            break;
                    }
                }
                copy = r;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Refund or the casts, yields State 0 with the
                // full exception text in Desc.
                W82RefundResult r = new W82RefundResult();
                r.Desc = "系统未知异常: " + ex.ToString();
                r.State = 0;
                copy = r;
                // When the exception text names insufficient balance, Desc is replaced with the
                // localized balance message.
                if (ex.ToString().Contains("Insufficient Bank Account Balance"))
                    copy.Desc = GlobalHelper._Global.FormatedLanguage("商家支付宝账户余额不足", "Insufficient Bank Account Balance for Merchant Alipay Account" + ex.ToString() + ".");
                else
                    GlobalHelper._Global.FormatedLanguage("商家支付宝账户余额不足", "Insufficient Bank Account Balance for Merchant Alipay Account" + ex.ToString());
            }
            // copy is assigned on both the success path and the catch path.
            return copy;
        }
    }
}
