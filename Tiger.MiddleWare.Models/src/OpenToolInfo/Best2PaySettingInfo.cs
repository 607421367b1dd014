using System.Text;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 汇付天下配置
    /// </summary>
    public class Best2PaySettingInfo : SettingBase
    {
        /// <summary>
        /// 默认编码
        /// </summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 签名证书路径
        /// </summary>
        public string SignCertPath { get; set; }
        /// <summary>
        /// 签名证书密码
        /// </summary>
        public string SignCertPwd { get; set; }
        /// <summary>
        /// 传入的交易明细（长度限制以确认为准，超出长度截取）
        /// </summary>
        public string LedgerDetail { get; set; }
        /// <summary>
        /// 汇付下单地址
        /// </summary>
        public string BestPayUrl { get; set; }
    }
}
