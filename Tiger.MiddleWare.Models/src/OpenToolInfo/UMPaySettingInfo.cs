namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    using System.Text;

    /// <summary>
    /// UMPay支付设置信息实体类
    /// </summary>
    public class UMPaySettingInfo : SettingBase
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
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 主站域名
        /// </summary>
        public string MainUrl { get; set; }

        /// <summary>
        /// 支付处理编码
        /// </summary>
        public string SubmitOrderPayCode { get; set; }

        /// <summary>
        /// 加密Key
        /// </summary>
        public string DataKey { get; set; }

        /// <summary>
        /// 查询处理编码
        /// </summary>
        public string QueryOrderCode { get; set; }

        /// <summary>
        /// 退款处理编码
        /// </summary>
        public string RefundOrderCode { get; set; }

        /// <summary>
        /// 冲正处理编码
        /// </summary>
        public string ReverseOrderCode { get; set; }

        /// <summary>
        /// 联动公钥文件证书
        /// </summary>
        public string PublicKeyPath { get; set; }

        /// <summary>
        /// 联动私钥文件证书
        /// </summary>
        public string PrivateKeyPath { get; set; }

        /// <summary>
        /// 支付挂起处理等待时间
        /// </summary>
        public int WaitTime { get; set; }

        /// <summary>
        /// 获取详情url
        /// </summary>
        public string GetDetailUrl { get; set; }

        /// <summary>
        /// 类型（B扫C；C扫B）
        /// </summary>
        public string Type { get; set; }


        #endregion
    }
}
