namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    using System.Text;

    /// <summary>
    /// 翼支付支付设置信息实体类
    /// </summary>
    public class BestPaySettingInfo : SettingBase
    {
        #region 属性

        /// <summary>
        /// 编码方式
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 子商户号
        /// </summary>
        public string SubMerchantId { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 翼支付业务类型
        /// </summary>
        public string BusiType { get; set; }

        /// <summary>
        /// 支付订单处理Url
        /// </summary>
        public string SubmitOrderPayUrl { get; set; }

        /// <summary>
        /// 加密Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 加密Key
        /// </summary>
        public string DataKey { get; set; }

        /// <summary>
        /// 查询订单处理Url
        /// </summary>
        public string QueryOrderUrl { get; set; }

        /// <summary>
        /// 退款订单处理Url
        /// </summary>
        public string RefundOrderUrl { get; set; }

        /// <summary>
        /// 冲正订单处理Url
        /// </summary>
        public string ReverseOrderUrl { get; set; }

        /// <summary>
        /// 获取电子流水跳转地址
        /// </summary>
        public string LedgerDetail { get; set; }

        #endregion
    }
}
