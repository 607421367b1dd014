/*
 * Sends a WeChat Pay face-payment charge through WxPayApi.Facepay and turns the reply into a
 * W82OrderResult whose State tells the caller what happened: 1 paid, 2 waiting for the user, 4
 * outcome unknown, 0 refused, -1 communication failure or exception. Run builds the request from
 * merchant settings looked up by branch number and from the local IPv4 address that GetIP caches
 * in a static field shared by all calls. Both the normal and the exception paths of Run prefix the
 * trade number with "wx-". get_wxpayface_authinfo asks the gateway for face-payment auth info for
 * a store and returns an anonymous object with a status flag and either the auth info and merchant
 * ids or a message.
 */
using System;
using System.Web;

using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL.lib;

namespace Tiger.MiddleWare.Service.BLL.Wechat.business
{
    /// <summary>
    /// 微信刷脸支付
    /// </summary>
    public class FacePay
    {
        /// <summary>
        /// Process-wide cache filled by GetIP; once it holds a value no further DNS lookup is made.
        /// </summary>
        private static string IP;
        //获取本地IP
        private static string GetIP()
        {
            try
            {
                if (string.IsNullOrEmpty(IP))
                {
                    System.Net.IPAddress[] IpEntry = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()); //获取IP的信息
                    for (int i = 0; i < IpEntry.Length; i++)
                    {
                        System.Net.IPAddress IpAddress = IpEntry[i];
                        if (IpAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            IP = IpAddress.ToString();
                        }
                    }
                }

                // With no IPv4 address, or when the lookup throws, loopback is stored and cached,
                // so later calls do not retry the lookup.
                if (string.IsNullOrEmpty(IP)) IP = "127.0.0.1";
            }
            catch (Exception)
            {
                IP = "127.0.0.1";
            }

            return IP;
        }

        /// <summary>
        /// total_fee is sent unchanged, so it must already be in the smallest currency unit (fen)
        /// that WeChat Pay expects.
        /// </summary>
        public static W82OrderResult Run(string branchNo, string terminalID, string sheetNO, string body, int total_fee, string face_code,
            string openid, string itemInfo)
        {
            WxPayData data = new WxPayData();
            WxPayData result;

            W82OrderResult result1 = new W82OrderResult();
            try
            {
                data.SetValue("auth_code", face_code);            //刷脸支付凭证

                // When the branch's merchant settings carry an app_id, the buyer id goes under
                // sub_openid; otherwise it goes under openid.
                if (string.IsNullOrEmpty(WxPayConfig.GetWechatMch(branchNo).app_id))
                    data.SetValue("openid", openid);
                else
                    data.SetValue("sub_openid", openid);

                data.SetValue("body", body);//商品描述

                // Goods detail is uploaded only when itemInfo is non-empty and the NoUploadItem
                // switch is off.
                if (!string.IsNullOrEmpty(itemInfo) && !WxPayConfig.NoUploadItem)
                    data.SetValue("goods_detail", itemInfo);

                data.SetValue("version", "1.0");
                // The store id is the plain concatenation of the two values, e.g. branch "001" and
                // terminal "02" give "00102".
                data.SetValue("store_id", branchNo + terminalID);
                data.SetValue("total_fee", total_fee);
                data.SetValue("out_trade_no", sheetNO);         //交易流水号
                data.SetValue("spbill_create_ip", GetIP()); //终端IP
                result = WxPayApi.Facepay(branchNo, data, 30);  //调用刷脸支付

                // A missing or FAIL return_code takes the -1 path; Desc becomes whatever the error
                // logger returns for the printed reply.
                if (!result.IsSet("return_code") || result.GetValue("return_code").ToString() == "FAIL")       //通信返回结果判断
                {
                    //发生通信错误
                    result1.State = -1;
                    result1.Code = result.GetValue("return_code").ToString();
                    result1.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("FacePay", "刷脸支付通信失败_" + result.ToPrintStr());
                }
                else
                {
                    // The signature is checked before any business field is read; anything it
                    // throws ends in the catch below with State -1.
                    result.CheckSign();

                    if (result.GetValue("return_code").ToString() == "SUCCESS"
                        && result.GetValue("result_code").ToString() == "SUCCESS")         //业务结果判断
                    {
                        //业务结果成功
                        result1.State = 1;
                        // The promotion detail is appended to the message only when the reply
                        // carries one.
                        result1.Desc = "支付成功" + (result.GetValue("promotion_detail") == null ? "" : "，优惠：" + result.GetValue("promotion_detail").ToString());
                        result1.Code = result.GetValue("return_code").ToString();
                        result1.TradeNO = result.GetValue("transaction_id").ToString();          //获取交易单号
                        result1.BuyerLogonID = result.GetValue("openid") == null ? "" : result.GetValue("openid").ToString();

                        // A missing or unparsable amount stays 0, because TryParse leaves its out
                        // value at zero on failure.
                        decimal cashFee = 0;
                        if (result.GetValue("cash_fee") != null)
                            decimal.TryParse(result.GetValue("cash_fee").ToString(), out cashFee);
                        decimal couponFee = 0;
                        if (result.GetValue("coupon_fee") != null)
                            decimal.TryParse(result.GetValue("coupon_fee").ToString(), out couponFee);

                        // Amounts are turned from fen into yuan for the caller, e.g. cash_fee 1250
                        // and coupon_fee 0 give {"cash_fee":12.5,"coupon_fee":0}; the division is
                        // done in float.
                        result1.ExtendParams = "{\"cash_fee\":" + ((float)cashFee / 100f).ToString()
                            + ",\"coupon_fee\":" + ((float)couponFee / 100f).ToString() + "}";
                    }
                    else if (result.GetValue("err_code") == null)
                    {
                        // State 4 means the outcome is unknown and the till should query later; it
                        // is used for SYSTEMERROR, BANKERROR, unrecognised codes and replies
                        // with no err_code.
                        result1.State = 4;
                        result1.Desc = "通信失败" + (result.GetValue("return_msg") == null ? "" : result.GetValue("return_msg"));
                    }
                    else
                    {
                        string errcode = result.GetValue("err_code").ToString();      //获取错误码
                        // USERPAYING maps to 2 so the caller keeps waiting, SYSTEMERROR and
                        // BANKERROR map to 4, and each other listed code maps to 0 as a final
                        // refusal; Code is set here only in the default branch.
                        switch (errcode)
                        {
                            case "SYSTEMERROR":
                                result1.State = 4; result1.Desc = "微信支付系统超时，请查询支付结果"; break;
                            case "PARAM_ERROR":
                                result1.State = 0; result1.Desc = "请求参数错误，请检查参数"; break;
                            case "ORDERPAID":
                                result1.State = 0; result1.Desc = "订单已支付，请勿重复支付"; break;
                            case "NOAUTH":
                                result1.State = 0; result1.Desc = "商户无此接口权限"; break;
                            case "AUTHCODEEXPIRE":
                                result1.State = 0; result1.Desc = "刷脸支付凭证已过期，请重新刷脸"; break;
                            case "NOTENOUGH":
                                result1.State = 0; result1.Desc = "用户余额不足，请更换支付方式"; break;
                            case "NOTSUPORTCARD":
                                result1.State = 0; result1.Desc = "不支持该卡类型，请更换支付卡"; break;
                            case "ORDERCLOSED":
                                result1.State = 0; result1.Desc = "订单已关闭，请重新下单"; break;
                            case "ORDERREVERSED":
                                result1.State = 0; result1.Desc = "订单已撤销，请重新下单"; break;
                            case "BANKERROR":
                                result1.State = 4; result1.Desc = "银行系统异常，请稍后查询支付结果"; break;
                            case "USERPAYING":
                                result1.State = 2; result1.Desc = "用户支付中，请等待用户确认"; break;
                            case "AUTH_CODE_ERROR":
                                result1.State = 0; result1.Desc = "刷脸支付凭证错误，请重新刷脸"; break;
                            case "AUTH_CODE_INVALID":
                                result1.State = 0; result1.Desc = "刷脸支付凭证无效，请重新刷脸"; break;
                            case "XML_FORMAT_ERROR":
                                result1.State = 0; result1.Desc = "请求数据格式错误"; break;
                            case "REQUIRE_POST_METHOD":
                                result1.State = 0; result1.Desc = "请求方式错误，请使用POST方式"; break;
                            case "SIGNERROR":
                                result1.State = 0; result1.Desc = "签名错误，请检查商户密钥"; break;
                            case "LACK_PARAMS":
                                result1.State = 0; result1.Desc = "缺少必要的请求参数"; break;
                            case "NOT_UTF8":
                                result1.State = 0; result1.Desc = "编码格式错误，请使用UTF-8编码"; break;
                            case "BUYER_MISMATCH":
                                result1.State = 0; result1.Desc = "支付帐号错误，请确认付款用户"; break;
                            case "APPID_NOT_EXIST":
                                result1.State = 0; result1.Desc = "APPID不存在，请检查商户配置"; break;
                            case "MCHID_NOT_EXIST":
                                result1.State = 0; result1.Desc = "商户号不存在，请检查商户配置"; break;
                            case "OUT_TRADE_NO_USED":
                                result1.State = 0; result1.Desc = "商户订单号重复，请核实后再支付"; break;
                            case "APPID_MCHID_NOT_MATCH":
                                result1.State = 0; result1.Desc = "APPID与商户号不匹配，请检查商户配置"; break;
                            default:
                                // An unlisted code is treated as unknown rather than refused, and
                                // the full reply is logged so it can be examined.
                                result1.State = 4;
                                result1.Code = errcode;
                                result1.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("FacePay", "刷脸支付异常_" + result.ToPrintStr());
                                break;
                        }
                        // The gateway's own description is appended after every case; when it is
                        // absent nothing is added, since concatenating a null object yields an
                        // empty string.
                        result1.Desc = result1.Desc + result.GetValue("err_code_des");
                    }
                }

                // Successful payments get "wx-" plus the transaction id, e.g. "wx-4200001"; every
                // other outcome yields just "wx-".
                if (string.IsNullOrEmpty(result1.TradeNO))
                    result1.TradeNO = "wx-";
                else
                    result1.TradeNO = "wx-" + result1.TradeNO;
            }
            catch (Exception e)
            {
                //出现异常结果state状态为-1支付失败
                result1.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("FacePay", "F22MG88H-" + e.Message);
                // The trade number is prefixed here too, so callers see the "wx-" form on the
                // exception path as well.
                result1.State = -1;
                if (string.IsNullOrEmpty(result1.TradeNO))
                    result1.TradeNO = "wx-";
                else
                    result1.TradeNO = "wx-" + result1.TradeNO;
            }
            return result1;
        }

        /// <summary>
        /// store_id is used three times: as a request field, as the key WxPayApi uses for the call,
        /// and as the key for the merchant lookup below.
        /// </summary>
        public static object get_wxpayface_authinfo(string store_id, string store_name, string device_id, string rawdata)
        {
            try
            {
                //构造请求数据
                var data = new WxPayData();
                data.SetValue("store_id", store_id);                //门店编号
                data.SetValue("store_name", store_name);            //门店名称
                data.SetValue("device_id", device_id);              //设备编号
                data.SetValue("rawdata", rawdata);                  //原始数据

                WxPayData result = WxPayApi.get_wxpayface_authinfo(store_id, data, 30);

                // The call counts as failed when return_code is not SUCCESS or when authinfo is
                // missing, and the printed reply is returned as the message.
                if (result.GetValue("return_code").ToString() != "SUCCESS" || !result.IsSet("authinfo"))
                {
                    return new
                    {
                        status = false,
                        msg = result.ToPrintStr()
                    };
                }
                // Merchant settings are read only after a successful reply, because the ids
                // returned alongside authinfo come from them.
                var mch_info = WxPayConfig.GetWechatMch(store_id);

                return new
                {
                    status = true,
                    authinfo = result.GetValue("authinfo").ToString(),
                    appid = mch_info.app_id,
                    mch_id = !string.IsNullOrEmpty(mch_info.face_mch_id) ? mch_info.face_mch_id : mch_info.mch_id,
                };
            }
            catch (Exception e)
            {
                // On any exception the full exception text, including its stack trace, goes back
                // to the caller in msg.
                return new
                {
                    status = false,
                    msg = e.ToString(),
                };
            }
        }
    }
}
