namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 支付配置
    /// </summary>
    public class PayConfig
    {
        /// <summary>
        /// 新大陆（门店端）- 支付宝商户号
        /// </summary>
        public string alipay_p_id { get; set; }

        /// <summary>
        /// 新大陆（门店端）- 支付宝门店ID
        /// </summary>
        public string alipay_shopid { get; set; }

        /// <summary>
        /// 微信（门店端）- 微信子商户号
        /// </summary>
        public string wechat_submchid { get; set; }
    }
}
