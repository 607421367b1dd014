using Newtonsoft.Json;


namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// Settings for the second online payment provider. Every member is a plain settable string,
    /// and none has a default, so each stays null until it is configured.
    /// </summary>
    public class OkpaySettingInfo : SettingBase
    {
        #region Public Properties

        /// <summary>
        /// 商户在OKPAY的商户号
        /// </summary>        
        public string MerchantId { get; set; }

        /// <summary>
        /// 商户客户端号
        /// </summary>
        public string ClientNo { get; set; }

        /// <summary>
        /// 支付地址
        /// </summary>
        public string PayMainUrl { get; set; }

        /// <summary>
        /// 商户KEY
        /// </summary>
        public string ClientKey { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusiType { get; set; }

        /// <summary>
        /// 备注明细
        /// </summary>
        public string LedgerDetail { get; set; }

        #endregion Public Properties
    }
}
