/*
 * Builds signed requests to an external payment gateway for barcode payment, payment query, refund
 * and refund query, and turns each reply into a result object with a numeric State. The static
 * constructor reads the settings once into a shared static field, and the four request methods
 * read that field without changing it. Each request method puts its fields into a dictionary,
 * joins them as key=value pairs in sorted key order, appends the secret as &key=, takes an
 * uppercase MD5 hash and posts the pairs plus &sign= through HttpHelper; the refund query posts
 * the dictionary as JSON instead. Replies are parsed from JSON: code "0000" means the gateway
 * accepted the call, trade_state then picks the outcome, and GetError turns codes into readable
 * text. State 1 marks success, 2 waiting, 0 a gateway refusal, and -1 a failed post, an exception
 * or, for payment, an expired licence date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;
using ZaldeRix;
using Tiger.NewHandler;
namespace Tiger.MiddleWare.Service.BLL.BastPay
{
    /// <summary>
    /// Holds no instance state, and every member is static, so callers use it without creating an
    /// object.
    /// </summary>
    public class Bast3PayHelper
    {
        /// <summary>
        /// Written only by the static constructor. If that constructor throws before the
        /// assignment, the field stays null, and each request method then fails inside its own try
        /// and returns State -1.
        /// </summary>
        public static Best3PaySettingInfo _Bast3PaySettingInfo;
        /// <summary>
        /// Runs once, before the class is first used. Each option falls back to the default given
        /// here when it is absent. An encoding name that GetEncoding does not know throws, and the
        /// exception is handled below.
        /// </summary>
        static Bast3PayHelper()
        {
            try
            {
                Best3PaySettingInfo mBast3PaySettingInfo = new Best3PaySettingInfo();
                mBast3PaySettingInfo.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
                mBast3PaySettingInfo.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "");
                mBast3PaySettingInfo.AppID = GlobalHelper._Global.GetSysOptionValue("Best3Pay_AppID", "");
                mBast3PaySettingInfo.Appsecret = GlobalHelper._Global.GetSysOptionValue("Best3Pay_Appsecret", "");
                mBast3PaySettingInfo.OpenID = GlobalHelper._Global.GetSysOptionValue("Best3Pay_OpenID", "");
                mBast3PaySettingInfo.PayUrl = GlobalHelper._Global.GetSysOptionValue("Best3Pay_PayUrl", "https://apitest.mipay.com/apitest/api/pay/");
                mBast3PaySettingInfo.Encoding = System.Text.Encoding.GetEncoding(GlobalHelper._Global.GetSysOptionValue("Best3Pay_Encoding", "UTF-8"));
                mBast3PaySettingInfo.manufacturer = GlobalHelper._Global.GetSysOptionValue("Best3Pay_manufacturer", "");
                mBast3PaySettingInfo.modelNum = GlobalHelper._Global.GetSysOptionValue("Best3Pay_modelNum", "");
                _Bast3PaySettingInfo = mBast3PaySettingInfo;
                _Bast3PaySettingInfo.modelNum = "";
                _Bast3PaySettingInfo.manufacturer = "";
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the type still finishes initializing,
                // but the settings field may be left unset.
                GlobalHelper._Global.WriterErrorLogToDataBase("设置-实例化Best3支付参数报错", "错误信息:" + ex.ToString());
            }
        }
        /// <summary>
        /// 翻译支付错误
        /// </summary>
        private static string GetError(object code)
        {
            // The cast expects a string. A null code reaches default and returns null, which
            // string.Concat later treats as empty. A non-string object would throw
            // InvalidCastException.
            switch ((string)code)
            {
                case "system_error":
                    return "系统错误, 请稍后重试";
                case "3210":
                    return "APP ID 异常";
                case "3211":
                    return "订单用户已超出有效交易次数范围";
                case "3212":
                    return "订单金额已超出有效交易次数范围";
                case "3213":
                    return "Sign类型异常！";
                case "3214":
                    return "Sign校验失败！";
                case "3215":
                    return "订单过期";
                case "3216":
                    return "请不要重复提交";
                case "3300":
                    return "参数有误！";
                case "4106":
                    return "该用户已被禁止交易！";
                case "4107":
                    return "您的旧密码输入错误！";
                case "4133":
                    return "暂时无法付款（未绑定银行卡）";
                case "4134":
                    return "暂时无法付款（未绑定开卡用户）";
                case "4184":
                    return "进件失败：支持银行卡商户减免政策异常";
                case "4600":
                    return "交易状态异常";
                case "4601":
                    return "交易记录不存在";
                default:
                    // Codes with no case here, including "0000", are returned unchanged so the
                    // caller still gets some text.
                    return code as string;
            }
        }
        /// <summary>
        /// 提交订单并支付（最终用户付款码付款）
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="subject">标题</param>
        /// <param name="amount">支付金额</param>
        /// <param name="attachAmount">附加金额</param>
        /// <param name="userBarcode">支付识别码</param>
        /// <param name="cashierNo">收银员</param>
        /// <param name="branchNo">店号</param>
        /// <param name="terminalID">设备号</param>
        /// <param name="itemString">商品列表详情</param>
        public static W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            try
            {
                // This licence-date check exists only in the payment call. With neither key
                // present, the payment goes ahead with no date check.
                if (GlobalHandler.Func_date.ContainsKey("Func_date") || GlobalHandler.Func_date.ContainsKey("Func_dateV2"))
                {
                    // Takes the first matching entry in the dictionary's enumeration order, so
                    // when both keys exist either value may be the one used.
                    var res = GlobalHandler.Func_date.Where(_ => _.Key == "Func_date" || _.Key == "Func_dateV2").First();
                    string vas = res.Value;
                    // DateTime.Parse reads the text in the current culture. A value it cannot read
                    // throws, and the catch then returns State -1 with the exception text.
                    if ((DateTime.Now > DateTime.Parse(vas)))
                    {
                        W82OrderResult result_3 = new W82OrderResult();
                        result_3.State = -1;
                        result_3.Desc = "您的软件系统已到期\r\n原因：\r\n      如要继续使用请联系供应商";
                        return result_3;
                    }
                }
                DateTime now = DateTime.Now;
                string backurl = now.ToString("yyyyMMddHHmmss");
                Dictionary<string, object> reqData = new Dictionary<string, object>();
                reqData.Add("cpid", _Bast3PaySettingInfo.AppID);
                // Amount and attached amount are summed and sent in cents, e.g. 12.34 + 0.50 →
                // 1284. Convert.ToInt32 rounds a half cent to the even value (12.5 → 12). A sum
                // beyond the int range throws OverflowException, which ends in State -1.
                reqData.Add("total_fee", Convert.ToInt32((amount + attachAmount) * 100));
                reqData.Add("body", subject);
                reqData.Add("wxpay_info", _Bast3PaySettingInfo.OpenID);
                reqData.Add("auth_code", userBarcode);
                // A fresh GUID without dashes, 32 hex characters, so two requests for the same
                // sheet still differ.
                reqData.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
                reqData.Add("cp_trade_no", sheetNo);
                reqData.Add("notify_url", "http://isv.com");
                reqData.Add("manufacturer", _Bast3PaySettingInfo.manufacturer);
                reqData.Add("modelNum", _Bast3PaySettingInfo.modelNum);
                reqData.Add("sign_type", "MD5");

                // The signature covers every field above, so a field added to reqData is signed
                // and sent automatically.
                string signBeforeStr = "";
                // The default string comparer sorts the keys, so auth_code comes first and
                // wxpay_info last. The gateway must rebuild the same order, or the sign check
                // fails.
                foreach (string s in reqData.Keys.OrderBy(_ => _))
                {
                    if (!string.IsNullOrEmpty(signBeforeStr))
                    {
                        signBeforeStr += "&";
                    }
                    // A null value concatenates as empty, giving for example "body=" in the
                    // string.
                    signBeforeStr += string.Concat(s, "=", reqData[s]);
                }
                // The hash input is the sorted pairs, then &key= and the secret, e.g.
                // a=1&b=2&key=S. Only the uppercase hex digest goes out; the secret itself is not
                // part of the posted body.
                string payStr = ZaldeRix.MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(string.Concat(signBeforeStr, "&key=", _Bast3PaySettingInfo.Appsecret))).ToUpper();
                string req = "";
                string resultStr = "";

                // Posts exactly the string that was signed, plus &sign=. Changing a value after
                // signing would therefore break the signature. When the helper returns false,
                // control falls through to State -1.
                if (HttpHelper.Best3PayPostWebRequests(string.Concat(_Bast3PaySettingInfo.PayUrl, "wxpay/micropayV2"), string.Concat(signBeforeStr, "&sign=", payStr), _Bast3PaySettingInfo.Encoding, ref req, ref resultStr, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // An unparseable reply gives null here and also falls through to State -1.
                    Best3PayResultInfo r_info = JsonTools.JavaJsonToObject<Best3PayResultInfo>(resultStr);
                    if (r_info != null)
                    {
                        string result_code = r_info.code;
                        if (result_code == "0000")
                        {
                            // Trade state "3" maps to State 1 and "0000" to State 2 (waiting).
                            // Both carry the gateway's trade_id for later queries or refunds.
                            if (r_info.trade_state == "3")
                            {
                                return new W82OrderResult { State = 1, TradeNO = r_info.trade_id, Desc = "交易成功!" };
                            }
                            else if (r_info.trade_state == "0000")
                            {
                                return new W82OrderResult { State = 2, TradeNO = r_info.trade_id, Desc = "等待支付!" };
                            }
                            // Any other trade state counts as a refusal, State 0, and carries no
                            // TradeNO. Desc is the translated state followed by the gateway's
                            // err_msg.
                            return new W82OrderResult { State = 0, Desc = string.Concat(GetError(r_info.trade_state), r_info.err_msg) };
                        }
                        // A code other than "0000" means the gateway refused the call itself,
                        // reported with the translated code plus err_msg.
                        return new W82OrderResult { State = 0, Desc = string.Concat(GetError(r_info.code), r_info.err_msg) };
                    }
                }
                // Reached when the post fails or the reply does not parse. Desc carries whatever
                // text the HTTP helper put into req.
                return new W82OrderResult { State = -1, Desc = req };


            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("设置-翻译支付错误报错", "错误信息:" + ex.ToString());
                // The exception is logged and also returned as text, so callers never see it
                // thrown.
                return new W82OrderResult { State = -1, Desc = ex.ToString() };
            }


        }
        /// <summary>
        /// 查询交易状态
        /// </summary>
        public static W82QueryResult QueryOrder(string sheetNo)
        {
            try
            {
                // Uses the same signing scheme with only four fields, keyed by the merchant sheet
                // number.
                Dictionary<string, string> reqData = new Dictionary<string, string>();
                reqData.Add("cpid", _Bast3PaySettingInfo.AppID);
                reqData.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
                reqData.Add("cp_trade_no", sheetNo);
                reqData.Add("sign_type", "MD5");
                string signBeforeStr = "";
                foreach (string s in reqData.Keys.OrderBy(_ => _))
                {
                    if (!string.IsNullOrEmpty(signBeforeStr))
                    {
                        signBeforeStr += "&";
                    }
                    signBeforeStr += string.Concat(s, "=", reqData[s]);
                }
                string sigh = ZaldeRix.MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(string.Concat(signBeforeStr, "&key=", _Bast3PaySettingInfo.Appsecret))).ToUpper();
                // The pair string was built before this entry was added, so the sign is appended
                // to the body separately below.
                reqData.Add("sign", sigh);

                string req = "";
                string resultStr = "";
                if (HttpHelper.Best3PayPostWebRequests(string.Concat(_Bast3PaySettingInfo.PayUrl, "tradeinfo/queryV2"), string.Concat(signBeforeStr, "&sign=", sigh), _Bast3PaySettingInfo.Encoding, ref req, ref resultStr, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Best3PayResultInfo r_info = ZaldeRix.JsonTools.JavaJsonToObject<Best3PayResultInfo>(resultStr);
                    if (r_info != null)
                    {
                        var result_code = r_info.code;
                        if (result_code == "0000")
                        {
                            if (r_info.trade_state == "3")
                            {
                                return new W82QueryResult { State = 1, TradeNO = r_info.trade_id, Desc = "交易成功!" };
                            }
                            if (r_info.trade_state == "0000")
                            {
                                return new W82QueryResult { State = 2, TradeNO = r_info.trade_id, Desc = "等待支付!" };
                            }
                            // Same trade-state mapping as payment. This refusal path leaves
                            // TradeNO empty, while the code-refusal path below fills it.
                            return new W82QueryResult { State = 0, Desc = string.Concat(GetError(r_info.trade_state), r_info.err_msg) };
                        }
                        else
                        {
                            return new W82QueryResult { State = 0, TradeNO = r_info.trade_id, Desc = string.Concat(GetError(r_info.code), r_info.err_msg) };
                        }
                    }
                }
                // Transport or parse failure. Desc is the helper's req text.
                return new W82QueryResult { State = -1, Desc = req };

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("设置-查询交易状态报错", "错误信息:" + ex.ToString());
                return new W82QueryResult { State = -1, Desc = ex.ToString() };
            }

        }
        /// <summary>
        /// 退款操作 out_trade_no原单订单号 out_refund_no新单订单号 orderAmount原单的支付金额
        /// </summary>
        public static W82RefundResult RefundOrder(string sheetNo, string reSheetNo, decimal orderAmount)
        {
            try
            {
                Dictionary<string, string> reqData = new Dictionary<string, string>();
                reqData.Add("cpid", _Bast3PaySettingInfo.AppID);
                reqData.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
                reqData.Add("cp_trade_no", sheetNo);
                // Without a refund number, the sheet number prefixed with T is used, e.g. 1001 →
                // T1001.
                reqData.Add("cp_refund_no", string.IsNullOrEmpty(reSheetNo) ? string.Concat("T", sheetNo) : reSheetNo);//第三方退款号
                reqData.Add("sign_type", "MD5");
                reqData.Add("wxpay_info", _Bast3PaySettingInfo.OpenID);
                // Sends only orderAmount, in cents as text, e.g. 25.50 → "2550". The same banker's
                // rounding and overflow rule as the payment amount apply.
                reqData.Add("refund_cp_fee", Convert.ToInt32(orderAmount * 100).ToString());
                reqData.Add("notify_url", "http://isv.com");
                reqData.Add("manufacturer", _Bast3PaySettingInfo.manufacturer);
                reqData.Add("modelNum", _Bast3PaySettingInfo.modelNum);
                string signBeforeStr = "";
                foreach (string s in reqData.Keys.OrderBy(_ => _))
                {
                    if (!string.IsNullOrEmpty(signBeforeStr))
                    {
                        signBeforeStr += "&";
                    }
                    signBeforeStr += string.Concat(s, "=", reqData[s]);
                }
                string sigh = ZaldeRix.MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(string.Concat(signBeforeStr, "&key=", _Bast3PaySettingInfo.Appsecret))).ToUpper();
                reqData.Add("sign", sigh);

                string req = "";
                string resultStr = "";

                if (HttpHelper.Best3PayPostWebRequests(string.Concat(_Bast3PaySettingInfo.PayUrl, "refund/wxRefund"), string.Concat(signBeforeStr, "&sign=", sigh), _Bast3PaySettingInfo.Encoding, ref req, ref resultStr, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Best3PayResultInfo r_info = ZaldeRix.JsonTools.JavaJsonToObject<Best3PayResultInfo>(resultStr);
                    if (r_info != null)
                    {
                        var result_code = r_info.code;
                        if (result_code == "0000")
                        {
                            // Refund success is matched on trade_state "4134" alone. Any other
                            // state returns State 0 with the translated state and err_msg.
                            if (r_info.trade_state == "4134")
                            {
                                return new W82RefundResult { State = 1, TradeNO = r_info.trade_id, Desc = "交易成功!" };
                            }
                            else
                            {
                                return new W82RefundResult { State = 0, Desc = string.Concat(GetError(r_info.trade_state), r_info.err_msg) };
                            }
                        }
                        // The gateway refused the refund call, and the returned trade_id is passed
                        // back with the message.
                        return new W82RefundResult { State = 0, TradeNO = r_info.trade_id, Desc = string.Concat(GetError(r_info.code), r_info.err_msg) };

                    }
                }
                // Post or parse failure.
                return new W82RefundResult { State = -1, Desc = req };

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("设置-退款操作报错", "错误信息:" + ex.ToString());
                return new W82RefundResult { State = -1, Desc = ex.ToString() };
            }
        }
        /// <summary>
        /// 查询退款状态
        /// </summary>
        public static W82QueryResult QueryRefoundOrder(string sheetNo)
        {
            try
            {
                // Only four fields are signed. The refund query is looked up by the original sheet
                // number, not the refund number.
                Dictionary<string, string> reqData = new Dictionary<string, string>();
                reqData.Add("cpid", _Bast3PaySettingInfo.AppID);
                reqData.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
                reqData.Add("cp_trade_no", sheetNo);

                reqData.Add("sign_type", "MD5");
                string signBeforeStr = "";
                foreach (string s in reqData.Keys.OrderBy(_ => _))
                {
                    if (!string.IsNullOrEmpty(signBeforeStr))
                    {
                        signBeforeStr += "&";
                    }
                    signBeforeStr += string.Concat(s, "=", reqData[s]);
                }
                string sigh = ZaldeRix.MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(string.Concat(signBeforeStr, "&key=", _Bast3PaySettingInfo.Appsecret))).ToUpper();
                reqData.Add("sign", sigh);
                // The sign ends up both in the dictionary and in the pair string. The post below
                // uses only the dictionary.
                signBeforeStr += string.Concat("&sign=", sigh);

                string req = "";
                string resultStr = "";

                // Unlike the other three calls, this body is the dictionary serialized as JSON,
                // sign included, rather than the key=value string.
                if (HttpHelper.Best3PayPostWebRequests(string.Concat(_Bast3PaySettingInfo.PayUrl, "refund/queryRefund"),
                  JsonTools.JavaObjectToJson(reqData), _Bast3PaySettingInfo.Encoding, ref req, ref resultStr, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Best3PayResultInfo r_info = ZaldeRix.JsonTools.JavaJsonToObject<Best3PayResultInfo>(resultStr);
                    if (r_info != null)
                    {
                        var result_code = r_info.code;
                        if (result_code == "0000")
                        {
                            if (r_info.trade_state == "3")
                            {
                                return new W82QueryResult { State = 1, TradeNO = r_info.trade_id, Desc = "交易成功!" };
                            }
                            else
                            {
                                // Desc is the translated code only, without err_msg. With code
                                // "0000" and another trade state, this yields "0000", since
                                // GetError has no case for it.
                                return new W82QueryResult { State = 0, TradeNO = r_info.trade_id, Desc = GetError(r_info.code) };
                            }
                        }
                        else
                        {
                            // A refused call is reported with the translated code and the returned
                            // trade_id.
                            return new W82QueryResult { State = 0, TradeNO = r_info.trade_id, Desc = GetError(r_info.code) };
                        }
                    }
                }
                return new W82QueryResult { State = -1, Desc = req };


            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("设置-查询退款状态报错", "错误信息:" + ex.ToString());
                // The exception is logged and returned as text with State -1, as in the other
                // methods.
                return new W82QueryResult { State = -1, Desc = ex.ToString() };
            }
        }
    }
}
