using System.Text;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 汇付天下3.0配置
    /// </summary>
    public class Best3PaySettingInfo : SettingBase
    {
        /// <summary>
        /// 默认编码
        /// </summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// 应用ID
        /// </summary>
        public string AppID { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        public string OpenID { get; set; }
        /// <summary>
        /// 应用密钥
        /// </summary>
        public string Appsecret { get; set; }
        /// <summary>
        /// 生产厂家
        /// </summary>
        public string manufacturer { get; set; }
        /// <summary>
        /// 汇付下单地址
        /// </summary>
        public string PayUrl { get; set; }
        /// <summary>
        ///1G 版本：GEOSH010 5G版本：GEOSH010-5G
        /// </summary>
        public string modelNum { get; set; }
    }
}
