/*
 * Sends a scanned-code payment or a reversal to WeChat Pay through WxPayApi and turns each reply
 * into a W82 result object with a numeric State and a Chinese description. Run builds a WxPayData
 * request, calls Micropay and logs the request and reply to the database. It then sorts the reply
 * by return_code, result_code and err_code; the err_code string is hashed by crc and matched
 * against fixed values. Cancel picks one order identifier, calls Reverse and sorts its reply the
 * same way. Both methods catch every exception and report it as State -1 with the logged error
 * text.
 */
using System;
using System.Linq;
using Tiger.MiddleWare.Service.BLL.lib;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business;
namespace Tiger.MiddleWare.Service.BLL.business
{
    public class MicroPay
    {
        /**
         * 刷卡支付
         */
        public static W82OrderResult Run(String branchNo, String terminalID, String sheetNO, String body, int total_fee, String auth_code, String itemInfo,bool isFaceDriverBarCodePay=false)
        {
            // State values set by Run: 1 for success, 0 or 2 for the listed error codes, 4 for a
            // failed trade or an unlisted code, and -1 for rejected input, a communication failure
            // or an exception.
            W82OrderResult result = new W82OrderResult();
            try
            {
                WxPayData data = new WxPayData();
                data.SetValue("auth_code", auth_code);
                data.SetValue("body", body);
                // Item details are sent only when they are non-empty and the
                // WxPayConfig.NoUploadItem setting is off; otherwise the field is left out of the
                // request.
                if (!string.IsNullOrEmpty(itemInfo) && !WxPayConfig.NoUploadItem)
                {
                    // This check runs before any request is made, so an over-long list never
                    // reaches the API. A list of exactly 5500 characters is still accepted.
                    if (itemInfo.Length >5500)
                    {
                        result.State = -1;
                        result.Code = "ITEM_INFO_TOO_LONG";
                        result.Desc = "商品明细过长";
                        return result;
                    }
                    data.SetValue("item_info", itemInfo);
                }
                data.SetValue("fee_type", "CNY");
                // The device field joins the two values with no separator, so branch "001" and
                // terminal "T2" give "001T2".
                data.SetValue("device_info", branchNo + terminalID);
                data.SetValue("total_fee", total_fee);
                data.SetValue("out_trade_no", sheetNO);
                // The time is taken before the call so that the log line below records both the
                // request time and the return time around Micropay.
                DateTime requestTime = DateTime.Now;
                WxPayData wxresult = WxPayApi.Micropay(branchNo, data,30, isFaceDriverBarCodePay);

                GlobalHelper._Global.WriterPayLogToDataBase("刷卡支付，请求时间:" + requestTime.ToString("yyyy-MM-dd HH:mm:ss") + ",返回时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ",单号:" + sheetNO + ",请求：" + data.ToUrl(), wxresult.ToUrl());

                // A missing or FAIL return_code is treated as a communication failure and returns
                // before the signature check and the result sorting.
                if (!wxresult.IsSet("return_code") || wxresult.GetValue("return_code").ToString() == "FAIL")
                {
                    result.State = -1;
                    result.Code = wxresult.GetValue("return_code").ToString();
                    result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付", "刷卡支付通讯失败：" + wxresult.ToPrintStr());
                    return result;
                }

                // The returned value is not used here; any exception it raises is caught below and
                // reported as State -1.
                wxresult.CheckSign();

                // Success requires both return_code and result_code to be SUCCESS. When the reply
                // has an openid, it is appended to Desc.
                if (wxresult.GetValue("return_code").ToString() == "SUCCESS" && wxresult.GetValue("result_code").ToString() == "SUCCESS")
                {
                    result.State = 1;
                    result.Desc = "交易成功" + (wxresult.GetValue("openid") == null ? "" : ",替代内码：" + wxresult.GetValue("openid").ToString());
                    result.Code = wxresult.GetValue("return_code").ToString();
                    result.TradeNO = wxresult.GetValue("transaction_id").ToString();
                    result.BuyerLogonID = wxresult.GetValue("buyer_logon_id") == null ? "" : wxresult.GetValue("buyer_logon_id").ToString();
                    // If TryParse fails, it sets the out value to zero, so a malformed amount
                    // counts as no discount rather than an error.
                    decimal disount_amount = 0;
                    if (wxresult.GetValue("discount_amount") != null)
                    {
                        decimal.TryParse(wxresult.GetValue("discount_amount").ToString(), out disount_amount);
                    }
                    decimal coupon_fee = 0;
                    if (wxresult.GetValue("coupon_fee") != null)
                    {
                        decimal.TryParse(wxresult.GetValue("coupon_fee").ToString(), out coupon_fee);
                    }
                    // Both amounts are divided by 100 before they go into the JSON text, so a
                    // coupon_fee of "150" is written as 1.5. integrate_amount is always 0.
                    result.ExtendParams = "{\"discount_amount\":" + ((float)disount_amount / 100f).ToString() + ",\"coupon_fee\":" + ((float)coupon_fee / 100f).ToString() + ",\"integrate_amount\":0}";
                    return result;
                }

                // A reply with no err_code cannot go through the switch, so it ends as State 4
                // with return_msg as its reason.
                if (wxresult.GetValue("err_code") == null)
                {
                    result.State = 4;
                    result.Desc = "支付失败：" + (wxresult.GetValue("return_msg") == null ? "" : wxresult.GetValue("return_msg").ToString());
                    return result;
                }

                string errCode = wxresult.GetValue("err_code").ToString();
                // The switch compares crc hashes instead of strings. Each case constant is the
                // hash of one expected err_code value, which is why two cases can carry the same
                // description.
                uint error_code = crc(errCode);
                switch (error_code)
                {
                    case 2740638069:
                        result.State = 0;
                        result.Desc = "支付超时";
                        break;
                    case 3090884583:
                        result.State = 0;
                        result.Desc = "发生系统错误，请立即调用被扫订单结果查询API，查询当前订单状态，并根据订单的状态决定下一步的操作";
                        break;
                    case 3262403218:
                        result.State = 0;
                        result.Desc = "订单已关闭";
                        break;
                    case 3060253639:
                        result.State = 0;
                        result.Desc = "订单已撤销";
                        break;
                    case 2566292807:
                        result.State = 4;
                        result.Desc = "该交易已被撤销或已关闭，如需完成支付请重新调用刷卡支付API，并建议更改商户订单号生成新单进行支付";
                        break;
                    case 2378406379:
                        result.State = 0;
                        result.Desc = "订单已支付";
                        break;
                    case 456242077:
                        result.State = 0;
                        result.Desc = "余额不足";
                        break;
                    case 649374730:
                        result.State = 0;
                        result.Desc = "订单支付中";
                        break;
                    case 4266125816:
                        result.State = 0;
                        result.Desc = "该订单已经支付";
                        break;
                    case 2338481377:
                        result.State = 0;
                        result.Desc = "此交易订单号正在处理中";
                        break;
                    case 1328597773:
                        result.State = 0;
                        result.Desc = "订单已支付";
                        break;
                    case 3986623253:
                        result.State = 0;
                        result.Desc = "余额不足";
                        break;
                    case 581663671:
                        result.State = 0;
                        result.Desc = "您的操作过于频繁，请稍后马上更新您的订单状态查询";
                        break;
                    case 3937440449:
                        result.State = 0;
                        result.Desc = "系统超时";
                        break;
                    case 1538908401:
                        result.State = 0;
                        result.Desc = "系统繁忙";
                        break;
                    case 2303449728:
                        result.State = 0;
                        result.Desc = "系统错误";
                        break;
                    case 47954864:
                        result.State = 0;
                        result.Desc = "系统错误";
                        break;
                    case 3352370399:
                        result.State = 0;
                        result.Desc = "银行系统异常";
                        break;
                    case 703467560:
                        result.State = 0;
                        result.Desc = "银联交易超时。交易结果查询超时";
                        break;
                    case 3157789668:
                        result.State = 2;
                        result.Desc = "银联系统异常";
                        break;
                    case 1092537008:
                        result.State = 0;
                        result.Desc = "交易处理中";
                        break;
                    case 3253900651:
                        result.State = 0;
                        result.Desc = "交易处理中";
                        break;
                    case 2410419722:
                        result.State = 4;
                        result.Desc = "交易失败";
                        break;
                    // Only this branch copies the raw err_code into Code and logs the whole reply;
                    // the listed cases leave Code unset.
                    default:
                        result.State = 4;
                        result.Code = errCode;
                        result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付", "刷卡支付失败：" + wxresult.ToPrintStr());
                        break;
                }
                // This runs after every branch, including default. A null err_code_des adds
                // nothing, because concatenating null to a string appends an empty string.
                result.Desc += wxresult.GetValue("err_code_des");
            }
            catch (Exception ex)
            {
                // Code is not set here, so only Desc and State tell the caller about the
                // exception.
                result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付", "刷卡支付失败," + ex.Message);
                result.State = -1;
            }
            return result;
        }

        /**
        * 撤销
        */
        public static W82CancelResult Cancel(String branchNo, String transaction_id, String out_trade_no,bool isFacePay=false)
        {
             
            // State values set by Cancel: 1 when reversed, 0 when the reply has an err_code or a
            // FAIL return_code, 4 otherwise, and -1 for missing identifiers or an exception.
            W82CancelResult result = new W82CancelResult();
            try
            {
                if (String.IsNullOrEmpty(transaction_id) && String.IsNullOrEmpty(out_trade_no))
                {
                    result.State = -1;
                    result.Desc = "撤销单号不能为空";
                    return result;
                }

                WxPayData data = new WxPayData();
                // transaction_id takes priority, and out_trade_no is sent only when transaction_id
                // is empty. Given both "T1" and "S1", only "T1" is sent.
                if (String.IsNullOrEmpty(transaction_id))
                {
                    data.SetValue("out_trade_no", out_trade_no);
                }
                else
                {
                    data.SetValue("transaction_id", transaction_id);
                }
                WxPayData wxresult = WxPayApi.Reverse(branchNo, data, 30, isFacePay);

                if (wxresult.GetValue("return_code").ToString() == "SUCCESS" && wxresult.GetValue("result_code").ToString() == "SUCCESS")
                {//交易成功
                    result.State = 1;
                    result.Desc = "交易撤销成功";
                }
                else if (wxresult.GetValue("err_code") != null)
                {
                    // The error code and its description are joined with a colon; a null
                    // description leaves only "code:".
                    result.State = 0;
                    result.Desc = wxresult.GetValue("err_code") + ":" + wxresult.GetValue("err_code_des");
                }
                else
                {
                    // This branch is reached only when there is no err_code. A FAIL return_code
                    // gives State 0; any other value gives State 4 with return_msg as the reason.
                    String resultString = wxresult.GetValue("return_code").ToString();
                    if (resultString == "FAIL")
                    {
                        result.State = 0;
                        result.Desc = (wxresult.GetValue("err_code_des") == null ? "" : wxresult.GetValue("err_code_des").ToString()) + wxresult.GetValue("return_msg").ToString();
                    }
                    else
                    {
                        result.State = 4;
                        result.Desc = "撤销失败：" + (wxresult.GetValue("return_msg") == null ? "" : wxresult.GetValue("return_msg").ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                result.State = -1;
                result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付", "撤销操作失败," + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Builds a 32-bit hash by starting from a fixed constant, XOR-ing each character into it
        /// and multiplying by a second constant. Run uses it to turn an err_code string into a uint
        /// that can be switched on.
        /// </summary>
        private static uint crc(string value)
        {
            uint hash = 2166136261u;
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    // The character is widened to uint before the XOR. The multiplication wraps
                    // modulo 2^32 in the default unchecked context, so a long string never raises
                    // an overflow exception.
                    hash = (value[i] ^ hash) * 16777619u;
                }
            }
            // Null and empty input both return the starting constant unchanged.
            return hash;
        }
    }
}
