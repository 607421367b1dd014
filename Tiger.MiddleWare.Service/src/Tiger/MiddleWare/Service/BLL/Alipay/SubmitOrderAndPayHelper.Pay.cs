/*
 * Charges a customer's payment barcode through AlipayTool.TradePay and turns the gateway response
 * into a W82OrderResult for the caller. The gateway response code sets the result state and buyer
 * fields. The payee shop is then chosen from the PayShops map by branch. The trade's bill list is
 * queried, and installment details are written to the order's debug log. If the normalized bill
 * code matches one of five listed values, the branch is switched to "31756", and that branch lifts
 * a success state to ALIPAY_SUCCESS. Any exception becomes an INIT_ERR result instead of being
 * thrown.
 */
using Aop.Api.Domain;
using Aop.Api.Response;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    partial class SubmitOrderAndPayHelper
    {
        public static W82OrderResult Alipay2SubmitOrderAndPay(object sheetNo, object subject, decimal amount, object userBarcode, object cashierNo, object branchNo, object terminalID, object itemString, bool isfacePay = false)
        {
            try
            {
                if ("" == subject)
                {
                    subject = "消费优惠";
                }

                // The app auth token is only passed when Config._AlipayType is "2"; otherwise
                // TradePay receives null.
                string app_auth_token = null;
                if (Config._AlipayType == "2")
                {
                    app_auth_token = Config._AlipayApp2Token;
                }
                // One builder gathers the whole log text, and each FileLog.Debug call writes
                // everything gathered so far, so later entries repeat the request and response
                // part.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("订单:{0}, 条码:{1}", sheetNo, userBarcode);
                // TradePay receives branchNo before the defaulting and remapping below, so it can
                // still be null or empty here.
                AlipayTradePayResponse res = new AlipayTool().TradePay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, app_auth_token, itemString);
                sb.AppendFormat(",返回:{0}", JsonConvert.SerializeObject(res));


                // A missing branch falls back to "00000", the same key the main-branch lookup
                // uses.
                if (branchNo == null || "" == branchNo)
                {
                    branchNo = "00000";
                }
                string PayShop = null;
                if (PayShops.Count > 0)
                {
                    // With _UserMainBranch set, the "00000" shop is preferred. Otherwise the
                    // caller's branch is used. When the wanted key is absent, both paths take the
                    // first entry the dictionary enumerates and overwrite branchNo with its key.
                    if (Config._UserMainBranch)
                    {
                        if (PayShops.ContainsKey("00000"))
                        {
                            PayShop = PayShops["00000"];
                        }
                        else
                        {
                            var km = PayShops.First();
                            branchNo = km.Key;
                            PayShop = km.Value;
                        }
                    }
                    else
                    {
                        // The string cast throws if branchNo holds a non-string object, and the
                        // catch below turns that into an INIT_ERR result.
                        if (PayShops.ContainsKey((string)branchNo))
                        {
                            PayShop = PayShops[(string)branchNo];
                        }
                        else
                        {
                            var km = PayShops.First();
                            branchNo = km.Key;
                            PayShop = km.Value;
                        }
                    }
                }
                else
                {
                    // With no configured shops, branchNo keeps its value and the logged shop is
                    // empty.
                    PayShop = "";
                }
                sb.AppendFormat(",\r\n积分###{0}###服务商###{1}###终端号###{2}###{3}###", cashierNo, branchNo, terminalID, PayShop);
                FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                W82OrderResult result = new W82OrderResult();
                // A non-empty description is only built for a non-face payment while isRun is
                // true.
                if (!((!isfacePay) && isRun))
                {
                    result.Desc = string.Format("");
                }
                else
                {
                    result.Desc = string.Format("**{0}**{1}", sheetNo, isRunErrMessage);

                }
                result.State = 0;
                string tradeStatus = res.Code;
                // Code "10000" maps to success and "10003" to user-paying; any other code,
                // including failures, maps to unknown.
                if (tradeStatus == "10000")
                {
                    result.Code = TradeStatusEnum.SUCCESS.ToString();
                    result.State = (int)TradeStateEnum.BARTENDER_SUCCESS;
                    result.TradeNO = res.TradeNo;
                    // When BuyerUserId is null or empty, the login id is prefixed with
                    // Config.Tag_ALIPAY; otherwise the raw BuyerLogonId is stored.
                    result.BuyerLogonID = ((res.BuyerUserId == null || res.BuyerUserId == "") ? Config.Tag_ALIPAY + res.BuyerLogonId : res.BuyerLogonId);
                }
                else if (tradeStatus == "10003")
                {
                    result.Code = TradeStatusEnum.UNKNOWN.ToString();
                    result.State = (int)TradeStateEnum.BARTENDER_USERPAYING;
                    result.TradeNO = res.TradeNo;
                    result.BuyerLogonID = ((res.BuyerUserId == null || res.BuyerUserId == "") ? Config.Tag_ALIPAY + res.BuyerLogonId : res.BuyerLogonId);
                    // Only the user-paying branch caps the id: a 45-character id keeps its first
                    // 40 characters.
                    if (result.BuyerLogonID.Length > 40)
                    {
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                }
                else
                {
                    //未知异常
                    result.Code = TradeStatusEnum.UNKNOWN.ToString();
                    result.State = (int)TradeStateEnum.BARTENDER_UNKNOWN;
                }
                // Whatever branch ran above, the description ends up as the gateway's message.
                result.Desc = res.Msg;
                // Fund bill details are kept as JSON only when the list is non-empty; otherwise
                // ExtendParams is left untouched.
                if (res.FundBillList != null && res.FundBillList.Count > 0)
                {
                    result.ExtendParams = JsonConvert.SerializeObject(res.FundBillList);
                }
                if (res != null)
                {
                    // The bill-list query uses the same token rule as the payment: the app token
                    // for type "2", an empty string otherwise.
                    string convert_cost = null;
                    if (Config._AlipayType.Equals("2"))
                    {
                        convert_cost = AliTradeQueryBillList(Config._AlipayApp2Token, res.TradeNo);
                    }
                    else
                    {
                        convert_cost = AliTradeQueryBillList("", res.TradeNo);
                    }
                    convert_cost = getConvertCostToString(convert_cost);
                    string[] convert_type_array = new string[] { "1%2C2.96", "2%2C2.95", "3%2C2.94", "6%2C2.93", "12%2C2.92" };
                    string alipaystr4 = "如您支付未选择分期,订单结算时系统自动按基础费率扣除手续费,3期-6.62,6期-9.99,12期-4.92";
                    // Rerouting needs all three conditions: the branch is not already "31756", the
                    // normalized code is one of the five listed, and the state is 2. If "31756"
                    // has no shop entry, PayShop keeps its earlier value.
                    if (!"31756".Equals(branchNo) && convert_type_array.Contains(convert_cost) && result.State == 2)
                    {
                        branchNo = "31756";
                        if (PayShops.ContainsKey((string)branchNo))
                        {
                            PayShop = PayShops[(string)branchNo];
                        }


                        decimal paymoney = 0;
                        // The chosen ratio feeds only the log message below. For example,
                        // "6%2C2.93" selects hb_fq_three_ratio, and "12%2C2.92" selects
                        // hb_fq_six_ratio.
                        switch (convert_cost)
                        {
                            case "1%2C2.96":
                                paymoney = Config.hb_fq_twelve_ratio;
                                break;
                            case "2%2C2.95":
                                paymoney = Config.hb_fq_twelve_ratio;
                                break;
                            case "3%2C2.94":
                                paymoney = Config.hb_fq_twelve_ratio;
                                break;
                            case "6%2C2.93":
                                paymoney = Config.hb_fq_three_ratio;
                                break;
                            case "12%2C2.92":
                                paymoney = Config.hb_fq_six_ratio;
                                break;
                            default:
                                paymoney = 0;
                                break;
                        }

                        sb.AppendFormat(",\r\n\r\n 门店{0}的{1}已契约分期,门店承担手续费,为了符合商户费率需求,订单由门店{2}收款\r\n\r\n", res.TradeNo, PayShop, paymoney);
                        FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                    }
                    else
                    {
                        // The first three codes log the installment notice. Any other code,
                        // including the last two when rerouting did not happen, logs only the
                        // title and order number.
                        if (convert_cost.Equals("1%2C2.96"))
                        {

                            sb.AppendFormat(",\r\n\r\n {0}，号订单{1}已契约分期，{2}\r\n\r\n", subject, res.TradeNo, alipaystr4);
                            FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                        }
                        else if (convert_cost.Equals("2%2C2.95"))
                        {

                            sb.AppendFormat(",\r\n\r\n {0}，号订单{1}已契约分期，{2}\r\n\r\n", subject, res.TradeNo, alipaystr4);
                            FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                        }
                        else if (convert_cost.Equals("3%2C2.94"))
                        {

                            sb.AppendFormat(",\r\n\r\n {0}，号订单{1}已契约分期，{2}\r\n\r\n", subject, res.TradeNo, alipaystr4);
                            FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                        }
                        else
                        {
                            sb.AppendFormat(",\r\n\r\n title:{0}, 订单:{1}\r\n\r\n", subject, sheetNo);
                            FileLog.Debug("alpay_log: " + sheetNo, sb.ToString());
                        }

                    }
                }
                // The lift to ALIPAY_SUCCESS applies whether "31756" came from the caller, from
                // the first-entry fallback or from the rerouting above; other states are left as
                // they are.
                if ("31756".Equals(branchNo))
                {
                    if (result.State == (int)TradeStateEnum.BARTENDER_SUCCESS || result.State == (int)TradeStateEnum.BARTENDER_TRADE_FINISHED)
                    {
                        result.State = (int)TradeStateEnum.ALIPAY_SUCCESS;
                    }
                }
                return result;
            }
            catch (Exception exp)
            {
                // The catch builds its own result, so a partly built result is discarded and the
                // state is always INIT_ERR.
                W82OrderResult result = new W82OrderResult();
                result.Desc = "初始化出错###" + exp.Message + "";
                result.State = (int)TradeStateEnum.INIT_ERR;
                // An exception whose text contains that phrase gets the localized cancellation
                // hint as its description; otherwise the description keeps the initialization
                // error text with the exception message.
                if (exp.ToString().Contains("成功状态 取消状态"))
                {
                    result.Desc = PosServiceEx.GetLocalHintMessage("当前交付已被取消", "当前交付已被取消");
                }
                else
                {
                    PosServiceEx.GetLocalHintMessage("初始化出错", "初始化出错" + exp.Message);
                }
                return result;
            }

        }
    }
}
