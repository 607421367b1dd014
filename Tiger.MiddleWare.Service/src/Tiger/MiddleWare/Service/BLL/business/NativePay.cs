using System;
using System.Collections.Generic;
using System.Web;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL.lib;

namespace Tiger.MiddleWare.Service.BLL.business
{
    public class NativePay
    {
        public string GetPrePayUrl(string productId)
        {
            WxPayData data = new WxPayData();
            data.SetValue("appid", WxPayConfig.APPID); 
            data.SetValue("mch_id", WxPayConfig.MCHID); 
            data.SetValue("time_stamp", WxPayApi.GenerateTimeStamp()); 
            data.SetValue("nonce_str", WxPayApi.GenerateNonceStr()); 
            data.SetValue("product_id", productId);
            // The signature is computed over the fields set above, so any field added after this
            // line would not be covered by it.
            data.SetValue("sign", data.MakeSign());
            // GetValues yields a SortedDictionary, so the parameters appear in key order, for
            // example appid first and time_stamp last.
            string str = ToUrlParams(data.GetValues());
            string url = "weixin://wxpay/bizpayurl?" + str;
            return url;
        }
        /// <summary>
        /// State is 1 when both the order and the picture succeed, 2 when the customer is still
        /// paying, and -1 when return_code is missing or FAIL at the first check. Every other
        /// outcome, including exceptions, gives 0.
        /// </summary>
        public static W82PartialOrderResult Run(string branchNo, string terminalID, string sheetNO, string body, int total_fee, string itemInfo)
        {
            W82PartialOrderResult result = new W82PartialOrderResult();
            try
            {
                WxPayData data = new WxPayData();
                data.SetValue("body", body);//商品名称
                data.SetValue("out_trade_no", sheetNO);
                // Branch and terminal are joined with no separator, so "01" and "T5" give "01T5".
                data.SetValue("device_info", branchNo + terminalID);
                data.SetValue("product_id", sheetNO);
                // The item detail is sent only when it is non-empty and the configuration does not
                // switch item upload off.
                if (!string.IsNullOrEmpty(itemInfo) && !WxPayConfig.NoUploadItem)
                {
                    data.SetValue("detail", itemInfo);//单品详情
                }
                data.SetValue("goods_tag", "nopos");
                data.SetValue("trade_type", "NATIVE");
                data.SetValue("total_fee", total_fee);
                WxPayData reaultObj = WxPayApi.UnifiedOrder(branchNo, data, 30);
                // A reply with no return_code, or a FAIL one, ends here with State -1 and the
                // logged reply text as Desc.
                if (!reaultObj.IsSet("return_code") || reaultObj.GetValue("return_code").ToString() == "FAIL")
                {
                    result.State = -1;
                    result.Code = reaultObj.GetValue("return_code").ToString();
                    result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付生成交易单异常", reaultObj.ToPrintStr());
                    return result;
                }
                // The signature is checked only once the transport-level code has passed; if this
                // call throws, the catch below sets State 0.
                reaultObj.CheckSign();
                if (reaultObj.GetValue("return_code").ToString() == "SUCCESS" && reaultObj.GetValue("result_code").ToString() == "SUCCESS")
                {
                    result.State = 1;
                    result.Desc = "二维码返回" + (reaultObj.GetValue("err_code_des") == null ? "" : reaultObj.GetValue("err_code_des").ToString());
                    result.Code = reaultObj.GetValue("return_code").ToString();
                    result.Qrcode = reaultObj.GetValue("code_url").ToString();
                    // Create2BarCode fills Desc and PictureStream through ref; on false, State
                    // drops to 0 while Qrcode keeps the URL.
                    if (BarCodeHelper.Create2BarCode(result.Qrcode, ref result.Desc, ref result.PictureStream))
                    {
                        return result;
                    }
                    result.State = 0;
                    return result;
                }
                // This is reached when result_code is not SUCCESS; err_code then chooses the State
                // and the message.
                if (reaultObj.GetValue("err_code") != null)
                {
                    string str2 = reaultObj.GetValue("err_code").ToString();
                    switch (str2)
                    {
                        // This is the only case that yields State 2, meaning the payment may still
                        // complete.
                        case "USERPAYING":
                            result.State = 2;
                            result.Desc = "请提示客户输入支付密码";
                            break;

                        case "ORDERPAID":
                            result.State = 0;
                            result.Desc = "已支付过,请重新发起支付";
                            break;

                        case "NOTENOUGH":
                            result.State = 0;
                            result.Desc = "支付失败，请更换付款卡";
                            break;

                        case "SYSTEMERROR":
                            result.State = 0;
                            result.Desc = "微信系统出错，请重新发起支付";
                            break;

                        case "OUT_TRADE_NO_USED":
                            result.State = 0;
                            result.Desc = "交易单重复发送，请重新发起支付";
                            break;

                        // For codes not listed above, err_code is kept in Code and the whole reply
                        // is logged.
                        default:
                            result.State = 0;
                            result.Code = reaultObj.GetValue("err_code").ToString();
                            result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付生成交易单异常", reaultObj.ToPrintStr());
                            break;
                    }
                    return result;
                }
                string value = reaultObj.GetValue("return_code").ToString();
                if (value == "FAIL")
                {
                    result.State = 0;
                    result.Desc = reaultObj.GetValue("return_msg").ToString();
                }
                else
                {
                    result.State = 0;
                    // return_msg may be absent, so it is null-checked before it is appended.
                    result.Desc = "微信服务器返回:" + (reaultObj.GetValue("return_msg") == null ? "" : reaultObj.GetValue("return_msg").ToString());
                }
            }
            catch (Exception ex)
            {
                // Code is left unset here, so callers see only the logged description.
                result.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("微信支付生成交易单异常", ex.Message);
                result.State = 0;
            }
            return result;
        }
        /// <summary>
        /// Writes key=value&amp; for each pair in the dictionary's order, then trims the '&amp;' at
        /// the ends, so {a:1, b:2} gives "a=1&amp;b=2".
        /// </summary>
        private string ToUrlParams(SortedDictionary<string, object> map)
        {
            string buff = "";
            foreach (KeyValuePair<string, object> pair in map)
            {
                buff = buff + pair.Key + "=" + pair.Value + "&";
            }
            buff = buff.Trim('&');
            return buff.ToString();
        }
    }
}
