namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 平板微脸支付
    /// </summary>
    public static class PFPay
    {
        /// <summary>
        /// 启动微脸支付（P800）: through the tablet server (BLL.CommonFunc).
        /// </summary>
        public static object WechatfaceInitForP800(string companyCode, string siteMark, string storeCode, string timestamp)
        {
            return BLL.CommonFunc.Call("WechatfaceInitForP800", new { companyCode, siteMark, storeCode, timestamp });
        }
    }
}
