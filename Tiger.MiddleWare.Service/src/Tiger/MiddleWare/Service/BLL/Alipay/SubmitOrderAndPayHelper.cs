/*
 * Places an Alipay precreate (QR-code) order and starts an Alipay smile-pay initialisation,
 * turning each reply into a result for the caller. Alipay2SubmitPartialOrder picks a seller
 * account from PayShops, packs the sheet, amount, cashier, branch, terminal and optional
 * instalment fields into one string, passes it to Prepay, saves the raw reply in the session and
 * turns code 10000 into a QR picture. GetAlipaySmileInit sends the caller's content through the
 * shared client and wraps the reply in an anonymous object. Neither method assigns client, isRun,
 * isRunErrMessage or PayShops, so these must hold values before a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tiger.MiddleWare.Service.BLL.Alipay {
    internal partial class SubmitOrderAndPayHelper {
        /// <summary>
        /// Shared client, cast to Aop.Api.IAopClient when GetAlipaySmileInit runs.
        /// </summary>
        private static object client = null;
        /// <summary>
        /// While false, Alipay2SubmitPartialOrder sends no order.
        /// </summary>
        private static bool isRun = false;
        /// <summary>
        /// Cast to string and returned as Desc when isRun is false.
        /// </summary>
        private static object isRunErrMessage = null;

        /// <summary>
        /// Maps branch number to seller account; read only when Config._AlipayType equals "示例商城".
        /// </summary>
        static Dictionary<string, string> PayShops = null;
        /// <summary>
        /// 支付宝扫二维码支付：需要传递机构号：branch_no,可根据用户获取PC端配置的支付宝设置
        /// </summary>
        public static Tiger.Alipay.Trade.W82PartialOrderResult Alipay2SubmitPartialOrder(object sheetNo, object subject, decimal amount, object cashierNo, object branchNo, object terminalID, object itemString) {
            // Returned unchanged, with its default fields, when Prepay gives null.
            var o_order_result = new Tiger.Alipay.Trade.W82PartialOrderResult();

            try {
                // An empty subject gets a default label, then "工号" is removed from whatever
                // subject remains.
                if (ZaldeRix.Common.IsEmpty(subject)) {
                    subject = "转单号";
                }
                subject = ZaldeRix.Common.Replace(subject, "工号", "");

                // State and Desc set here are returned at once when the service is not
                // running, so no order is placed.
                if (!isRun) {
                    o_order_result.State = 0;
                    o_order_result.Desc = (string)isRunErrMessage;
                    return o_order_result;
                }

                //---------------以下代码是获取买卖家支付宝账号
                string sellerAccount = "";
                if (ZaldeRix.Common.Equal(Config._AlipayType, "示例商城")) {
                    //--------------获取网站支付宝配置参数
                    if (PayShops.Count == 0) {
                        Tiger.Alipay.Trade.W82PartialOrderResult o_Alipay_result = default(Tiger.Alipay.Trade.W82PartialOrderResult);
                        o_Alipay_result.State = 0;
                        o_Alipay_result.Desc = "没有支持支付宝支付配置请至安装PC服务端进行相应配置";
                        return o_Alipay_result;
                    }
                    // With _UserMainBranch, branch "69621" is preferred, otherwise the first
                    // entry; either way branchNo is overwritten with the chosen key and later sent
                    // as store_id.
                    if (Config._UserMainBranch) {
                        if (PayShops.ContainsKey("69621")) {
                            sellerAccount = PayShops["69621"];
                            branchNo = "69621";
                        } else {
                            // A Dictionary's enumeration order is not a documented sort order.
                            KeyValuePair<string, string> first = PayShops.First();
                            branchNo = first.Key;
                            sellerAccount = first.Value;
                        }
                    } else if (PayShops.ContainsKey((string)branchNo)) {
                        sellerAccount = PayShops[(string)branchNo];
                    } else {
                        o_order_result.State = 0;
                        o_order_result.Desc = "没有支持支付宝支付配置，请注意核查分公司号/连锁机构号：" + branchNo;
                        return o_order_result;
                    }
                }

                StringBuilder sb = new StringBuilder();
                // Fragments are written as "&key=value," pairs: sheetNo "S1" and amount 10.5 give
                // "&out_trade_no=S1,&total_amount=10.5&amount=10.5,".
                sb.Append(string.Concat("&out_trade_no=", sheetNo, ","));
                if (Config.hb_fq_is) {
                    sb.Append(@"timeout_express=20m");
                }
                sb.Append(string.Concat(new object[] { "&total_amount=", amount, "&amount=", amount, "," }));
                sb.Append(string.Concat("&subject=", subject, ","));

                string fqNum = "";
                // A cashier number may carry an instalment count after '^': "C01^6" gives
                // cashierNo "C01" and fqNum "6"; any further segments are dropped.
                if (ZaldeRix.Common.Find(cashierNo, "^")) {
                    fqNum = cashierNo.ToString().Split(new char[] { '^' })[1];
                    cashierNo = cashierNo.ToString().Split(new char[] { '^' })[0];
                }
                sb.Append(string.Concat(new string[] { "&operator_id=", (string)cashierNo, "&store_id=", (string)branchNo, "&terminal_id=", (string)terminalID, "&seller_id=", sellerAccount, "," }));

                #region 支付宝分期付款
                // With no count the string ends with "]'"; otherwise extend_params adds the count
                // and the seller ratio from Config for 3, 6 or 12, and any other count keeps ratio
                // 0.
                if (ZaldeRix.Common.IsEmpty(fqNum)) {
                    sb.Append("]'");
                } else {
                    decimal outRatio = 0;
                    if (fqNum == "3") {
                        outRatio = Config.hb_fq_three_ratio;
                    }
                    if (fqNum == "6") {
                        outRatio = Config.hb_fq_six_ratio;
                    }
                    if (fqNum == "12") {
                        outRatio = Config.hb_fq_twelve_ratio;
                    }
                    sb.Append(",'extend_params':");
                    sb.Append(string.Concat(new object[] { "{'hb_fq_num':'", fqNum, "','hb_fq_seller_percent':'", outRatio, "'}" }));
                }
                #endregion

                // Expiry is one hour after local time, for example 14:05:00 becomes 15:05:00 in
                // the same format.
                DateTime expireTime = DateTime.Now;
                expireTime = expireTime.AddHours(1d);
                string timeExpire = expireTime.ToString("yyyy-MM-dd HH:mm:ss");
                sb.Append("&time_expire=" + timeExpire);

                #region 支付宝创建订单
                Aop.Api.Response.AlipayTradePrecreateResponse response =
                Prepay(sb.ToString(), (string)branchNo);
                // The raw body is stored under "hbfqPaySheetNo_outResult_" plus the sheet number.
                GlobalHelper._Global.SetSession(ZaldeRix.Common.Add("hbfqPaySheetNo_outResult_", sheetNo), response.Body);

                if (response == null) {
                    return o_order_result;
                }
                // An empty Code means the reply's sub-code and sub-message describe the failure.
                if (string.IsNullOrEmpty(response.Code)) {
                    o_order_result.State = 0;
                    o_order_result.Code = response.SubCode;
                    o_order_result.Desc = response.SubMsg;
                    return o_order_result;
                }

                String s_code = response.Code;
                // Code "10000" means the order was created; the QR string is drawn as a picture,
                // and if drawing fails State returns to 0 with Desc written by the helper.
                if (s_code == ("10000")) {
                    o_order_result.Desc = "下单成功";
                    o_order_result.State = 1;
                    o_order_result.TradeNO = response.OutTradeNo;
                    o_order_result.Qrcode = response.QrCode;
                    //下单成功支付宝返回的Qrcode生产二维码前端进行扫描支付
                    if (!ZaldeRix.BarCodeHelper.Create2BarCode(o_order_result.Qrcode, ref o_order_result.Desc, ref o_order_result.PictureStream)) {
                        o_order_result.State = 0;
                    }
                } else {
                    o_order_result.State = 0;
                    o_order_result.Code = response.Code;
                    o_order_result.Desc = response.Msg;
                }
                #endregion
            } catch (Exception e) {
                // Any exception replaces the whole result with State 0 and the exception message.
                o_order_result = new Tiger.Alipay.Trade.W82PartialOrderResult() {
                    Desc = ZaldeRix.Common.Add("调用支付宝支付出现异常", e.Message),
                    State = 0
                };
                // When the exception text contains "转汇", Desc takes the value Message returns;
                // otherwise Message is called only for its side effect and Desc keeps the
                // exception message.
                if (ZaldeRix.Common.Find(e.ToString(), "转汇")) {
                    o_order_result.Desc = GlobalHelper._Global.Message("499401", ZaldeRix.Common.Add("调用支付宝支付出现异常:", e.ToString(), "&支付类型=直连转汇"));
                } else {
                    GlobalHelper._Global.Message("499401", ZaldeRix.Common.Add("调用支付宝支付出现异常:", e.ToString()));
                }
            }

            return o_order_result;
        }

        /// <summary>
        /// 获取支付宝刷脸参数如果
        /// </summary>
        public static object GetAlipaySmileInit(object branch_no, object content) {
            Aop.Api.Response.ZolozAuthenticationCustomerSmilepayInitializeResponse boo_response = null;
            string wcode = null;
            object result = null;
            try {
                Aop.Api.Request.ZolozAuthenticationCustomerSmilepayInitializeRequest  boo_req = new Aop.Api.Request.ZolozAuthenticationCustomerSmilepayInitializeRequest();
                // The caller's content goes through unchanged as BizContent.
                boo_req.BizContent = (string)content;
                // The third argument is the branch's smile-pay config from GetAlipaySmilConfig,
                // converted to string.
                boo_response =
                ((Aop.Api.IAopClient)client).Execute<Aop.Api.Response.ZolozAuthenticationCustomerSmilepayInitializeResponse>(boo_req, null, Convert.ToString(GetAlipaySmilConfig(branch_no)));
                wcode = boo_response.Code;
                // Success carries the authentication body as Data; failure joins SubCode and
                // SubMsg into Msg.
                if (wcode == "10000") {
                    result = new { IsSuccess = true, Msg = "init刷脸初始化成功", Data = boo_response.ZolozAuthenticationBody };
                }else {
                    result = new { IsSuccess = false, Msg = (boo_response.SubCode) + (boo_response.SubMsg) };
                }
            }catch (Exception e){
                // The full exception is logged under "B7D0", but the returned Msg leaves out the
                // exception details.
                GlobalHelper._Global.Message("B7D0", "BooFaceAllServerBiz调用支付宝小程序刷脸支付出现异常:" + e);
                result = new { IsSuccess = false, Msg = "BooFaceAllServerBiz智橙钵调用支付宝小程序刷脸支付出现异常" };
            }
            return result;
        }


    }

}
