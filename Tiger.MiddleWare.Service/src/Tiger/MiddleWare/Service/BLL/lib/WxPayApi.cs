using System;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /// <summary>
    /// 微信支付API: each call adds the merchant fields, a nonce and the signature to the data,
    /// posts it as XML to the gateway (WxPayConfig.API_URL) and returns the parsed reply.
    /// Timeouts are in seconds.
    /// </summary>
    public static class WxPayApi
    {
        /// <summary>
        /// 刷卡支付
        /// </summary>
        public static WxPayData Micropay(string branchNo, WxPayData inputObj, int timeOut, bool isFacePay)
        {
            inputObj.SetValue("spbill_create_ip", WxPayConfig.IP);
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/pay/micropay", false, timeOut, isFacePay);
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        public static WxPayData OrderQuery(string branchNo, WxPayData inputObj, int timeOut, bool isFacePay)
        {
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/pay/orderquery", false, timeOut, isFacePay);
        }

        /// <summary>
        /// 撤销订单
        /// </summary>
        public static WxPayData Reverse(string branchNo, WxPayData inputObj, int timeOut, bool isFacePay)
        {
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/secapi/pay/reverse", true, timeOut, isFacePay);
        }

        /// <summary>
        /// 申请退款
        /// </summary>
        public static WxPayData Refund(string branchNo, WxPayData inputObj, int timeOut, bool isFacePay)
        {
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/secapi/pay/refund", true, timeOut, isFacePay);
        }

        /// <summary>
        /// 查询退款
        /// </summary>
        public static WxPayData RefundQuery(string branchNo, WxPayData inputObj, int timeOut, bool isFacePay)
        {
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/pay/refundquery", false, timeOut, isFacePay);
        }

        /// <summary>
        /// 统一下单
        /// </summary>
        public static WxPayData UnifiedOrder(string branchNo, WxPayData inputObj, int timeOut)
        {
            inputObj.SetValue("spbill_create_ip", WxPayConfig.IP);
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/pay/unifiedorder", false, timeOut, false);
        }

        /// <summary>
        /// 刷脸支付
        /// </summary>
        public static WxPayData Facepay(string branchNo, WxPayData inputObj, int timeOut)
        {
            return Call(branchNo, inputObj, WxPayConfig.API_URL + "/pay/facepay", false, timeOut, true);
        }

        /// <summary>
        /// 获取刷脸调用凭证
        /// </summary>
        public static WxPayData get_wxpayface_authinfo(string branchNo, WxPayData inputObj, int timeOut)
        {
            inputObj.SetValue("now", GenerateTimeStamp());
            inputObj.SetValue("version", "1");
            inputObj.SetValue("sign_type", "MD5");
            return Call(branchNo, inputObj, WxPayConfig.FACE_API_URL + "/face/get_wxpayface_authinfo", false, timeOut, true);
        }

        /// <summary>
        /// 商户订单号: merchant number, time to the second and three random digits.
        /// </summary>
        public static string GenerateOutTradeNo()
        {
            return string.Format("{0}{1}{2}", WxPayConfig.MCHID, DateTime.Now.ToString("yyyyMMddHHmmss"), new Random().Next(999));
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static string GenerateTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        public static string GenerateNonceStr()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Adds appid, mch_id (and the branch's sub_mch_id, the face-pay one for face payments),
        /// nonce_str and sign, posts and parses the reply.
        /// </summary>
        private static WxPayData Call(string branchNo, WxPayData inputObj, string url, bool isUseCert, int timeOut, bool isFacePay)
        {
            inputObj.SetValue("appid", WxPayConfig.APPID);
            inputObj.SetValue("mch_id", WxPayConfig.MCHID);
            WechatMchInfo mch = WxPayConfig.GetWechatMch(branchNo);
            string subMch = isFacePay && !string.IsNullOrEmpty(mch.face_mch_id) ? mch.face_mch_id : mch.mch_id;
            if (!string.IsNullOrEmpty(subMch) && subMch != WxPayConfig.MCHID)
            {
                inputObj.SetValue("sub_mch_id", subMch);
            }
            inputObj.SetValue("nonce_str", GenerateNonceStr());
            inputObj.SetValue("sign", inputObj.MakeSign());

            string response = HttpService.Post(inputObj.ToXml(), url, isUseCert, timeOut);
            WxPayData result = new WxPayData();
            result.FromXml(response);
            return result;
        }
    }
}
