/*
 * Builds, signs and posts XML requests to a payment gateway for barcode payment, JSAPI payment,
 * order query and refund, and turns each XML reply into a W82OrderResult, W82QueryResult or
 * W82RefundResult. Each public method that calls the gateway follows the same path. It fills a
 * dictionary of parameters and sorts the keys to build both a key=value sign string and the XML
 * body. It then appends the Sign.sign signature made with the configured fuyou_key, URL-encodes
 * the XML twice into a req= form body, posts it, URL-decodes the reply and reads it with
 * JsonTools.FromXml. Gateway codes become OrderResult or RefundResult states, and GetErrorDescribe
 * turns result_code into text placed before result_msg. Config.DoMainTest receives true after a
 * post returns and false when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    /// <summary>
    /// Holds no instance state: every member is static and reads the merchant key, URLs, charset,
    /// TLS setting and signing key from Config, GlobalHandler and GlobalHelper at call time, so
    /// callers need no setup call and no order between methods.
    /// </summary>
    public class SubmitOrderAndPayHelper
    {
        #region "静态方法"
        /// <summary>
        /// 同步调用下单并支付接口（扫码支付）。
        /// </summary>
        /// <param name="sheetNo">商户订单号。</param>
        /// <param name="subject">订单标题。</param>
        /// <param name="amount">订单金额。</param>
        /// <param name="userBarcode">用于支付的付款二维码内容。</param>
        /// <returns>下单并支付返回值。</returns>
        public static W82OrderResult Pay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // Sends a barcode payment (order_type 1.1) and returns straight away with a state
            // mapped from result_code, so a Processing result does not yet give the final outcome.
            // Every failure path returns a Failed result instead of throwing, including
            // exceptions, empty replies and replies without result_code.
            DateTime submitTime = DateTime.Now;

            try
            {
                // Cut-off check: when SM_date or PAY_date is configured, the payment is refused
                // once the local clock passes that date, before any request is built or sent.
                if (Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("SM_date") || Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("PAY_date"))
                {
                    // First() takes whichever matching entry the enumeration yields first, so when
                    // both keys are present only that one date is compared; DateTime.Parse throws
                    // on a value it cannot read, and the catch turns that into a Failed result.
                    var fuyouClose = Tiger.NewHandler.GlobalHandler.Func_date.Where(p => p.Key == "SM_date" || p.Key == "PAY_date").First().Value;

                    if (DateTime.Now > DateTime.Parse(fuyouClose))
                    {
                        return new W82OrderResult
                        {
                            State = (int)OrderResult.Failed,
                            Desc = "富友支付已过有效时间"
                        };
                    }
                }

                //获取支付类型
                var paytype = GetPayType(userBarcode);

                //组装请求参数
                var data_dic = new Dictionary<string, string>();
                // Dictionary.Add throws ArgumentException on a repeated key, so adding a parameter
                // twice ends in the catch as a Failed result instead of overwriting it.
                data_dic.Add("mchnt_cd", "YOUR_MCHNT_CD");//商户代码
                data_dic.Add("version", "1.0.0");//必须为1.0.0
                data_dic.Add("mchnt_key", Config.MchID);
                data_dic.Add("order_type", "1.1");
                data_dic.Add("mchnt_order_no", sheetNo);
                // auth_code receives the label chosen by GetPayType, not the barcode; the barcode
                // itself is sent in userid. A barcode shorter than two characters, or null, makes
                // GetPayType throw, which reaches the catch.
                data_dic.Add("auth_code", paytype);//支付类型
                // order_amt is sent empty here while txn_amt carries the amount; it is still
                // signed and sent as an empty entry.
                data_dic.Add("order_amt", "");
                // The amount is sent in whole hundredths, and the int cast truncates: 12.345
                // becomes "1234", 12.30 becomes "1230", and a value outside int range throws
                // OverflowException, caught as a Failed result.
                data_dic.Add("txn_amt", ((int)(amount * 100)).ToString());
                // Uses the local clock, not UTC, in the yyyyMMddHHmmss form.
                data_dic.Add("txn_begin_ts", DateTime.Now.ToString("yyyyMMddHHmmss"));//请求开始时间 格式为 yyyyMMddHHmmss
                data_dic.Add("device_info", "");
                data_dic.Add("cash_flag", "");
                data_dic.Add("userid", userBarcode);//付款二维码内容
                data_dic.Add("goods_name", "绅度上午");

                //计算签名
                var sign_string = ""; //签名字符串
                var post_string = "";
                // Keys are sorted with the default string comparer so the sign string and the XML
                // list the parameters in the same order; empty values still appear, as
                // "order_amt=" in the sign string and as an empty order_amt element in the XML.
                var d = data_dic.Keys.OrderBy(x => x);
                foreach (var str in d)
                {
                    // Each pass appends a trailing '&', which the TrimEnd after the loop removes,
                    // leaving a string such as "auth_code=...&cash_flag=&...&version=1.0.0".
                    sign_string += str + "=" + data_dic[str] + "&";

                    post_string += "<" + str + ">" + data_dic[str] + "</" + str + ">";
                }
                sign_string = sign_string.TrimEnd('&');

                // The signature covers only the sorted sign string and is added last, inside
                // CDATA, as the sign element; any parameter changed after this line would not be
                // covered by it.
                post_string = "<xml>" + post_string + "<sign><![CDATA[" + Sign.sign(sign_string, Tiger.NewHandler.GlobalHandler.GetPayConfig().fuyou_key) + "]]></sign></xml>";

                //发送请求
                string return_string = "";
                // The XML is URL-encoded twice with Config.Charset and sent as the single form
                // field req to Config.NetWork, "://", Config.DoMain and Config.PayUrl joined
                // together; the reply arrives through the ref argument, and the shared HttpsTls
                // setting is passed through.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "://" + Config.DoMain + Config.PayUrl, "req=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpUtility.UrlEncode(post_string, System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset), ref return_string, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                // Runs only when PostWebRequest returned without throwing, so it reports true even
                // if the reply then turns out to be empty.
                Config.DoMainTest(true);
                // An empty reply gives Failed with a fixed text, and nothing is decoded or parsed.
                if (string.IsNullOrEmpty(return_string))
                {
                    return new W82OrderResult
                    {
                        State = (int)OrderResult.Failed,
                        Desc = "富友没有返回任何数据"
                    };
                }

                //返回值处理
                return_string = System.Web.HttpUtility.UrlDecode(return_string, System.Text.Encoding.GetEncoding(Config.Charset));

                // The reply is URL-decoded once and read from XML into a keyed map. A reply with
                // no result_code skips all mapping and falls through to a Failed result that
                // carries the decoded text.
                var res = ZaldeRix.JsonTools.FromXml(return_string);
                if (res.ContainsKey("result_code"))
                {
                    // Code repeats order_id here. Desc joins GetErrorDescribe(result_code) and
                    // result_msg; for result_code "0000" GetErrorDescribe has no entry and returns
                    // "", so Desc is result_msg alone. BuyerLogonID is the reply's openid, or ""
                    // when it is absent.
                    var fuyou_scan_result = new W82OrderResult
                    {
                        TradeNO = res.ContainsKey("order_id") ? res["order_id"].ToString() : "",
                        Code = res.ContainsKey("order_id") ? res["order_id"].ToString() : "",
                        Desc = GetErrorDescribe(res["result_code"].ToString()) + (res.ContainsKey("result_msg") ? res["result_msg"].ToString() : ""),
                        BuyerLogonID = res.ContainsKey("openid") ? res["openid"].ToString() : ""
                    };

                    // The barcode label picks the prefix: order_id "123" becomes "wc123" for the
                    // 微信条码扫描 label and "ac123" for the 支付宝条码扫描 label, while an unrecognised
                    // barcode (label "") leaves TradeNO unprefixed.
                    if (paytype == "微信条码扫描")
                    {
                        fuyou_scan_result.TradeNO = "wc" + fuyou_scan_result.TradeNO;
                    }
                    else if (paytype == "支付宝条码扫描")
                    {
                        fuyou_scan_result.TradeNO = "ac" + fuyou_scan_result.TradeNO;
                    }

                    var info = res["result_code"].ToString();
                    // Only four result_code values are named: 0000 gives Processing, 0001
                    // Successed, 0002 Revoked, and 0404 together with every other code gives
                    // Failed.
                    switch (info)
                    {
                        case "0000":
                            fuyou_scan_result.State = (int)OrderResult.Processing;
                            break;
                        case "0001":
                            fuyou_scan_result.State = (int)OrderResult.Successed;
                            break;
                        case "0002":
                            fuyou_scan_result.State = (int)OrderResult.Revoked;
                            break;
                        case "0404":
                            fuyou_scan_result.State = (int)OrderResult.Failed;
                            break;

                        default:
                            fuyou_scan_result.State = (int)OrderResult.Failed;
                            break;
                    }

                    return fuyou_scan_result;
                }

                return new W82OrderResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = "富友返回值解析错误 " + return_string
                };
            }
            catch (Exception ex)
            {
                // Any exception in the try, including one raised while parsing after a successful
                // post, reports false here. It is then written to the database error log with its
                // full text before a Failed result carrying ex.Message is returned.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("富友支付", "富友支付异常：" + ex.ToString().Trim());
                return new W82OrderResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = ex.Message
                };
            }
        }


        //富友扫条码JSAPI
        /// <summary>
        /// 富友提供JSAPI接口
        /// </summary>
        /// <param name="sheetNo">商户订单号。</param>
        /// <param name="subject">订单标题。</param>
        /// <param name="amount">订单金额。</param>
        /// <returns>下单并支付返回值。</returns>
        public static W82OrderResult JsapiPay(string sheetNo, string subject, decimal amount, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // Sends order_type 2.1 with out_user_type 11 and no barcode, so there is no cut-off
            // date check, no GetPayType call and no wc or ac prefix. Signing, posting and the
            // result_code mapping are the same as in Pay.
            DateTime submitTime = DateTime.Now;

            try
            {
                //组装请求参数
                var data_dic = new Dictionary<string, string>();
                // The request has twenty entries, and each is signed even when empty, so adding or
                // removing any key changes both the sign string and the XML body.
                data_dic.Add("mchnt_cd", "YOUR_MCHNT_CD");//商户代码
                data_dic.Add("version", "1.0.0");//必须为1.0.0
                data_dic.Add("mchnt_key", Config.MchID);
                data_dic.Add("order_type", "2.1");
                data_dic.Add("mchnt_order_no", sheetNo);
                // order_amt and txn_amt carry the same truncated hundredths value; 8.999 gives
                // "899" in both.
                data_dic.Add("order_amt", ((int)(amount * 100)).ToString());
                data_dic.Add("txn_amt", ((int)(amount * 100)).ToString());
                data_dic.Add("txn_begin_ts", DateTime.Now.ToString("yyyyMMddHHmmss"));
                data_dic.Add("auth_code", "");
                data_dic.Add("fuyou_auth_no", "");
                data_dic.Add("page_notify_url", "");
                data_dic.Add("trace_id", "");
                data_dic.Add("trace_info", "");

                data_dic.Add("out_user_type", "11");
                data_dic.Add("auth_type", "");
                data_dic.Add("user_id", "");
                data_dic.Add("sub_mch_id", "");
                data_dic.Add("goods_name", "绅度上午");
                data_dic.Add("goods_detail", "");
                data_dic.Add("limit_pay", ""); //no_credit不允许信用卡支付


                var sign_string = ""; //签名字符串
                var post_string = "";
                // Same ordering and signing as Pay; the sign string holds one key=value pair for
                // each of the twenty keys.
                var d = data_dic.Keys.OrderBy(x => x);
                foreach (var str in d)
                {
                    sign_string += str + "=" + data_dic[str] + "&";

                    post_string += "<" + str + ">" + data_dic[str] + "</" + str + ">";
                }
                sign_string = sign_string.TrimEnd('&');

                post_string = "<xml>" + post_string + "<sign><![CDATA[" + Sign.sign(sign_string, Tiger.NewHandler.GlobalHandler.GetPayConfig().fuyou_key) + "]]></sign></xml>";

                //发送请求
                string return_string = "";

                // Posts to the same Config.PayUrl as Pay; only order_type and the parameter set
                // tell the two requests apart.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "://" + Config.DoMain + Config.PayUrl, "req=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpUtility.UrlEncode(post_string, System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset), ref return_string, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);
                if (string.IsNullOrEmpty(return_string))
                {
                    return new W82OrderResult
                    {
                        State = (int)OrderResult.Failed,
                        Desc = "富友没有返回任何数据"
                    };
                }

                return_string = System.Web.HttpUtility.UrlDecode(return_string, System.Text.Encoding.GetEncoding(Config.Charset));

                var res = ZaldeRix.JsonTools.FromXml(return_string);
                if (res.ContainsKey("result_code"))
                {
                    // Built the same way as in Pay: Code holds order_id, and BuyerLogonID comes
                    // from openid when present.
                    var fuyou_scan_result = new W82OrderResult
                    {
                        TradeNO = res.ContainsKey("order_id") ? res["order_id"].ToString() : "",
                        Code = res.ContainsKey("order_id") ? res["order_id"].ToString() : "",
                        Desc = GetErrorDescribe(res["result_code"].ToString()) + (res.ContainsKey("result_msg") ? res["result_msg"].ToString() : ""),
                        BuyerLogonID = res.ContainsKey("openid") ? res["openid"].ToString() : ""
                    };

                    var info = res["result_code"].ToString();
                    // Same four-way result_code mapping as Pay, with 0000 meaning Processing, so
                    // the final outcome is not known from this call alone.
                    switch (info)
                    {
                        case "0000":
                            fuyou_scan_result.State = (int)OrderResult.Processing;
                            break;
                        case "0001":
                            fuyou_scan_result.State = (int)OrderResult.Successed;
                            break;
                        case "0002":
                            fuyou_scan_result.State = (int)OrderResult.Revoked;
                            break;
                        case "0404":
                            fuyou_scan_result.State = (int)OrderResult.Failed;
                            break;

                        default:
                            fuyou_scan_result.State = (int)OrderResult.Failed;
                            break;
                    }

                    return fuyou_scan_result;
                }

                return new W82OrderResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = "富友返回值解析错误 " + return_string
                };
            }
            catch (Exception ex)
            {
                // Same handling as Pay's catch: DoMainTest(false), a database log entry, then a
                // Failed result carrying ex.Message.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("富友支付", "富友支付异常：" + ex.ToString().Trim());
                return new W82OrderResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = ex.Message
                };
            }
        }
        /// <summary>
        /// 客户扫条码时
        /// </summary>
        /// <param name="userBarcode">客户扫条码的码</param>
        /// <returns>返回支付方式</returns>
        static string GetPayType(string userBarcode)
        {
            // Reads the first two characters: 10, 11, 12 and 25 give the 支付宝条码扫描 label, and 13,
            // 14, 15 and 44 to 47 give 微信条码扫描; "134567..." reads "13". A null barcode throws
            // NullReferenceException and a one-character barcode throws
            // ArgumentOutOfRangeException.
            var frist3 = userBarcode.Substring(0, 2);
            switch (frist3)
            {
                case "44":
                    return "微信条码扫描";
                case "45":
                    return "微信条码扫描";
                case "46":
                   return "微信条码扫描";
                case "47":
                    return "微信条码扫描";
                case "10":
                    return "支付宝条码扫描";
                case "11":
                    return "支付宝条码扫描";
                case "12":
                   return "支付宝条码扫描";
                case "13":
                    return "微信条码扫描";
                case "14":
                    return "微信条码扫描";
                case "15":
                    return "微信条码扫描";
                case "25":
                    return "支付宝条码扫描";

            }

            // Any other prefix, such as "28", returns "", which Pay sends as an empty auth_code
            // and which adds no prefix to TradeNO.
            return "";
        }
        //将返回值转换为错误描述
        static string GetErrorDescribe(string code)
        {
            // Matches the code as an exact string, so "0" and "0000" are different keys: the
            // four-digit codes that the callers switch on find no entry here and yield "".
            switch (code)
            {
                case "0": return "系统内部错误";
                case "1": return "支付请求消息有误";
                case "2": return "相同的订单已提交";
                case "3": return "原始订单号不存在";
                case "4": return "需要用户输入密码或者验证码";
                case "5": return "商户状态异常";
                case "6": return "商户没有开通该产品权限";
                case "7": return "上送渠道子商户号错误，无此子商户";
                case "8": return "交易金额超过限额，具体限额视密码支付管控系统配置";
                case "9": return "输入信息有误";
                case "10": return "没有此终端";
                case "11": return "平台异常，查询下单接口或查询订单接口等待后返回";
                case "12": return "交易超时";
                case "25": return "退货、冲正、交易单号有误";
                case "26": return "交易已发";
                case "27": return "发卡行异常，请联系发卡行";
                case "28": return "原交易单号有误";
                case "30": return "原交易已撤销，查询退货交易 1、撤销时间到当前时间超过1天(24小时)，返回此码";
                case "31": return "有相同单的退货、冲正、交易";
                case "32": return "交易累计金额超了";
                case "51": return "用户指纹生成失败或采集指纹有误";
                case "61": return "没有权限支付相应的币种";
                case "62": return "微信openid 与公众账号不匹配";
                case "63": return "微信商户未配置yoframework.weixin.openid参数";
                case "64": return "微信应用方式不对";
                case "65": return "微信订单已发货";
                case "69": return "微信返回订单错误描述过大";
                case "70": return "支付宝授权码已使用";
                case "71": return "支付宝签名服务生成请求串失败";
                case "72": return "支付宝签名服务解析响应串失败";
                case "74": return "支付宝签名服务支付宝验签名失败";
                case "75": return "支付宝签名服务支付宝服务器返回错误";
                case "76": return "支付宝账户异常";
                case "77": return "支付宝余额不足";
                case "78": return "支付宝没有被授权使用的权限或功能";
                case "81": return "支付宝WAP、插件出现风控";
                case "82": return "支付宝风险交易用户";
                case "83": return "支付宝二维码已过期";
                case "84": return "微信出现系统错误，请使用相同的参数再调一次(请求终止的或者失败) 1、微信支付下单失败，返回HTTP状态码408，500等 2、微信支付响应失败，终端读写超时";
                case "85": return "支付宝返回的失败类型，如需更细化的返回值，需要添加获取具体支付宝返回值";
                case "86": return "支付宝返回系统错误";
                case "87": return "微信系统超时，请使用原请求参数重新调用(等待返回失败) 1、微信被扫下单接口返回码非200 2、微信扫码下单业务返回码非SUCCESS 3、微信被扫下单接口（含效验）返回时间超出120秒";
                case "88": return "微信返回系统错误，将调用查询订单接口确定其状态(响应码非200或微信业务结果失败)";
                case "89": return "商户号无“100513-付款码支付（牌照类）”产品权限，请联系商户客户经理";
                case "90": return "微信订单已支付";
                case "91": return "微信订单已关闭";
                case "92": return "微信订单已撤销";
                case "93": return "微信订单已退款";
                case "94": return "微信用户支付中";
                case "95": return "微信支付出错";
                case "96": return "微信条码错误";
                case "98": return "微信系统错误";
                case "99": return "微信系统超时，请调用退货或冲正接口处理该笔交易";
                case "301": return "返回码中断";
                case "302": return "社保医保服务接口异常，请重新签到，若需帮助可联系商务人员";
                case "400": return "对不起，此用户或已经开通该功能，如果想重新开通，请删除后重开通";
                case "401": return "对不起，此用户不存在，请先注册";
                case "402": return "对不起，此账号存在异常，请引导用户联系富友客服";
                case "403": return "对不起，此用户开通相应的账户验证，初级用户无法办理该业务,需为中级或者高级用户";
                case "404": return "短信验证码错误";
                case "409": return "密保答案错误";
                case "410": return "用户已注册";
                case "414": return "页面输入的验证码与图片验证码不匹配";
                case "415": return "登录用户名密码错误";
                case "417": return "旧密码错误";
                case "419": return "旧电话错误";
                case "422": return "注册时未填写完善信息";
                case "446": return "企业用户信息未完善";
                case "451": return "企业用户资质未更新";
                case "452": return "请上传企业用户授权书";
                case "453": return "企业用户经办人基本信息未完善";
                case "454": return "企业用户控制人身份有效期已过期";
                case "455": return "企业用户经办人身份有效期已过期";
                case "456": return "企业用户上传证件类型错误";
                case "457": return "企业用户资质未全部审核";
                case "458": return "企业用户经办人身份未审核";
                case "459": return "经营地址编码错误";
                case "461": return "卡号已中指定结算卡";
                case "462": return "卡号仅支持推荐付款卡";
                case "463": return "请提交持卡人证件拍照图片";
                case "466": return "请发起用户注册";
                case "468": return "用户账号状态不正确";
                case "469": return "密码不是默认密码,不需要重置";
                case "470": return "旧密码错误";
                case "471": return "身份证号码与账户姓名不匹配";
                case "473": return "登录类（初级注册/初级升级/重置）异步应答返回";
                case "476": return "5小时内发送短信超过上限";
                case "477": return "用户已提交过延迟结算申请，且满足条件";
                case "478": return "交易金额超出额度控制";
                case "485": return "交易需要进行风控拦截";
                case "489": return "交易资金余额不足";
                case "510": return "交易账期需要提前30个自然日申请";
                case "996": return "终端未进行signin";
                case "997": return "交易过程签名验证失败";
                case "998": return "订单重复";
                case "999": return "其它错误";
                // Unknown codes give "", so callers' Desc then consists of result_msg alone.
                default: return "";

            }

        }
        /// <summary>
        /// 查询下单并支付结果。
        /// </summary>
        /// <param name="sheetNo">商户订单号。</param>
        /// <returns>订单查询结果。</returns>
        public static W82QueryResult Query(string sheetNo, string paytype)
        {
            // Asks the gateway's query URL about sheetNo. Unlike Pay, the returned state comes
            // from trans_stat rather than result_code, and exceptions, empty replies and
            // unparsable replies all give Failed.
            try
            {
                #region "请求参数"

                // Only "weixin" and "zhifubao" are translated into the labels GetPayType produces;
                // any other value, including a label already in that form, passes unchanged into
                // auth_code.
                if (paytype == "weixin")
                {
                    paytype = "微信条码扫描";
                }else
                if (paytype == "zhifubao")
                {
                    paytype = "支付宝条码扫描";
                }
                //组装请求参数
                var data_dic = new Dictionary<string, string>();
                data_dic.Add("mchnt_cd", "YOUR_MCHNT_CD");//商户代码
                data_dic.Add("version", "1.0.0");//必须为1.0.0
                data_dic.Add("mchnt_key", Config.MchID);
                               
                // The request has six entries (mchnt_cd, version, mchnt_key, auth_code,
                // mchnt_order_no and txn_begin_ts) and is sorted and signed the same way as in
                // Pay.
                data_dic.Add("auth_code", paytype);
                data_dic.Add("mchnt_order_no", sheetNo);

                data_dic.Add("txn_begin_ts", DateTime.Now.ToString("yyyyMMddHHmmss"));
                //计算签名
                var sign_string = ""; //签名字符串
                var post_string = "";
                var d = data_dic.Keys.OrderBy(x => x);
                foreach (var str in d)
                {
                    sign_string += str + "=" + data_dic[str] + "&";

                    post_string += "<" + str + ">" + data_dic[str] + "</" + str + ">";
                }
                sign_string = sign_string.TrimEnd('&');

                post_string = "<xml>" + post_string + "<sign><![CDATA[" + Sign.sign(sign_string, Tiger.NewHandler.GlobalHandler.GetPayConfig().fuyou_key) + "]]></sign></xml>";

                #endregion "请求参数"

                #region "发送请求"

                //发送请求
                string return_string = "";
                // Same double URL-encoding and charset as Pay, but posted to Config.QueryUrl.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "://" + Config.DoMain + Config.QueryUrl, "req=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpUtility.UrlEncode(post_string, System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset), ref return_string, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);
                if (string.IsNullOrEmpty(return_string))
                {
                    return new W82QueryResult
                    {
                        State = (int)OrderResult.Failed,
                        Desc = "富友没有返回任何数据"
                    };
                }

                return_string = System.Web.HttpUtility.UrlDecode(return_string, System.Text.Encoding.GetEncoding(Config.Charset));
                var res = ZaldeRix.JsonTools.FromXml(return_string);


                #endregion "发送请求"


                if (res.ContainsKey("result_code"))
                {
                    // Here Code holds result_code, where Pay puts order_id, and no BuyerLogonID is
                    // read.
                    var fuyou_scan_result = new W82QueryResult
                    {
                        TradeNO = res.ContainsKey("order_id") ? res["order_id"].ToString() : "",
                        Code = res.ContainsKey("result_code") ? res["result_code"].ToString() : "",
                        Desc = GetErrorDescribe(res["result_code"].ToString()) + (res.ContainsKey("result_msg") ? res["result_msg"].ToString() : "")
                    };

                    // The prefix follows the translated paytype, so a query with "weixin" and
                    // order_id "123" returns TradeNO "wc123".
                    if (paytype == "微信条码扫描")
                    {
                        fuyou_scan_result.TradeNO = "wc" + fuyou_scan_result.TradeNO;
                    }
                    else if (paytype == "支付宝条码扫描")
                    {
                        fuyou_scan_result.TradeNO = "ac" + fuyou_scan_result.TradeNO;
                    }

                    // A reply that has result_code but no trans_stat is Failed, whatever
                    // result_code says.
                    if (res.ContainsKey("trans_stat"))
                    {
                        // 00付款成功，01付款中，02未付款,03付款失败,04已退款,05已冲正,99被扫请求失败
                        var this_info = res["trans_stat"].ToString().ToUpper();

                        // ToUpper changes only letters, so the two-digit codes match as sent: 00
                        // gives Successed, 01 Processing, 02 Revoked, 04 Refunded, 05 Reversed,
                        // and 03, 99 or any other value gives Failed.
                        switch (this_info)
                        {
                            case "00":
                                fuyou_scan_result.State = (int)OrderResult.Successed;
                                break;
                            case "01":
                                fuyou_scan_result.State = (int)OrderResult.Processing;
                                break;
                            case "02":
                                fuyou_scan_result.State = (int)OrderResult.Revoked;
                                break;
                            case "03":
                                fuyou_scan_result.State = (int)OrderResult.Failed;
                                break;
                            case "04":
                                fuyou_scan_result.State = (int)OrderResult.Refunded;
                                break;
                            case "05":
                                fuyou_scan_result.State = (int)OrderResult.Reversed;
                                break;
                            case "99":
                                fuyou_scan_result.State = (int)OrderResult.Failed;
                                break;

                            default:
                                fuyou_scan_result.State = (int)OrderResult.Failed;
                                break;
                        }
                    }
                    else
                    {
                        fuyou_scan_result.State = (int)OrderResult.Failed;
                    }

                    return fuyou_scan_result;
                }

                return new W82QueryResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = "富友返回值解析错误 " + return_string
                };
            }
            catch (Exception ex)
            {
                // Same as Pay's catch apart from the logged message text.
                Config.DoMainTest(false);
                GlobalHelper._Global.WriterErrorLogToDataBase("富友支付", "富友查询异常：" + ex.ToString().Trim());
                return new W82QueryResult
                {
                    State = (int)OrderResult.Failed,
                    Desc = ex.Message
                };
            }
        }


        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="paytype">支付类型</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public static W82RefundResult RefundOrder(string sheetNo, string paytype, decimal amount)
        {
            // Refunds sheetNo for the given amount. Unlike the payment methods, every unclear
            // outcome (empty reply, reply without result_code, unmapped code or exception) gives
            // RefundResult.UnKnow instead of a failure state.
            try
            {
                #region "请求参数"

                // Same translation as Query: only "weixin" and "zhifubao" are replaced, and the
                // result goes into auth_code.
                if (paytype == "weixin")
                {
                    paytype = "微信条码扫描";
                }
                else if (paytype == "zhifubao")
                {
                    paytype = "支付宝条码扫描";
                }

                //组装请求参数
                var data_dic = new Dictionary<string, string>();
                data_dic.Add("mchnt_cd", "YOUR_MCHNT_CD");//商户代码
                data_dic.Add("version", "1.0.0");//必须为1.0.0
                data_dic.Add("mchnt_key", Config.MchID);
                data_dic.Add("mchnt_order_no", sheetNo);//订单号
                data_dic.Add("auth_code", paytype);//支付方式辨别
                data_dic.Add("broken_time", "30");//撤单失败重试时间(秒)30 - 600
                // The refund number is derived from sheetNo, so sheet "A100" always gives
                // "Re-A100", and a second refund request for the same sheet sends the same number.
                data_dic.Add("refund_order_no", "Re-" + sheetNo);//订单号
                // Both the order total and the refund amount come from the single amount argument
                // with the same truncation, so 25.50 gives "2550" in both fields.
                data_dic.Add("refund_order_amt", ((int)(amount * 100)).ToString());//订单总金额
                data_dic.Add("refund_amt", ((int)(amount * 100)).ToString());//退款金额
                data_dic.Add("area_code", "15");//客户服务电话区号

                //计算签名
                var sign_string = ""; //签名字符串
                var post_string = "";
                var d = data_dic.Keys.OrderBy(x => x);
                foreach (var str in d)
                {
                    sign_string += str + "=" + data_dic[str] + "&";

                    post_string += "<" + str + ">" + data_dic[str] + "</" + str + ">";
                }
                sign_string = sign_string.TrimEnd('&');

                post_string = "<xml>" + post_string + "<sign><![CDATA[" + Sign.sign(sign_string, Tiger.NewHandler.GlobalHandler.GetPayConfig().fuyou_key) + "]]></sign></xml>";

                #endregion "请求参数"

                #region "发送请求"

                //发送请求
                string return_string = "";
                // Posted to Config.RefundUrl with the same encoding as Pay.
                ZaldeRix.HttpHelper.PostWebRequest(Config.NetWork + "://" + Config.DoMain + Config.RefundUrl, "req=" + System.Web.HttpUtility.UrlEncode(System.Web.HttpUtility.UrlEncode(post_string, System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset)), System.Text.Encoding.GetEncoding(Config.Charset), ref return_string, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                Config.DoMainTest(true);
                if (string.IsNullOrEmpty(return_string))
                {
                    return new W82RefundResult
                    {
                        State = (int)RefundResult.UnKnow,
                        Desc = "富友没有返回任何数据"
                    };
                }

                return_string = System.Web.HttpUtility.UrlDecode(return_string, System.Text.Encoding.GetEncoding(Config.Charset));
                var res = ZaldeRix.JsonTools.FromXml(return_string);


                #endregion "发送请求"


                if (res.ContainsKey("result_code"))
                {
                    // TradeNO comes from broken_order_id and gets no wc or ac prefix, whatever
                    // paytype was; Code holds result_code.
                    var fuyou_scan_result = new W82RefundResult
                    {
                        TradeNO = res.ContainsKey("broken_order_id") ? res["broken_order_id"].ToString() : "",
                        Code = res.ContainsKey("result_code") ? res["result_code"].ToString() : "",
                        Desc = GetErrorDescribe(res["result_code"].ToString()) + (res.ContainsKey("result_msg") ? res["result_msg"].ToString() : "")
                    };

                    var info = res["result_code"].ToString();

                    // 0000 gives Successed, 0001 Reversed, and 0002 together with every other code
                    // gives UnKnow.
                    switch (info)
                    {
                        case "0000":
                            fuyou_scan_result.State = (int)RefundResult.Successed;
                            break;
                        case "0001":
                            fuyou_scan_result.State = (int)RefundResult.Reversed;
                            break;
                        case "0002":
                            fuyou_scan_result.State = (int)RefundResult.UnKnow;
                            break;

                        default:
                            fuyou_scan_result.State = (int)RefundResult.UnKnow;
                            break;
                    }
                    return fuyou_scan_result;
                }

                return new W82RefundResult
                {
                    State = (int)RefundResult.UnKnow,
                    Desc = "富友返回值解析错误 " + return_string
                };


            }
            catch (Exception ex)
            {
                // Calls DoMainTest(false) and returns UnKnow with ex.Message; this catch writes
                // nothing to the database error log.
                Config.DoMainTest(false);
                return new W82RefundResult
                {
                    State = (int)RefundResult.UnKnow,
                    Desc = ex.Message
                };
            }


        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static W82QueryResult QueryRefundOrder(string sheetNo)
        {
            // Sends no request and sets no field, so the result carries W82QueryResult's default
            // values; the catch maps any exception to OrderQueryResult.Other with its message.
            try
            {
                return new W82QueryResult();
            }
            catch (Exception ex)
            {
                return new W82QueryResult
                {
                    State = (int)OrderQueryResult.Other,
                    Desc = ex.Message
                };
            }
        }



        #endregion

    }
}
