using System;
using System.Text;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 纳华酸
    /// </summary>
    public class NaHuaSuanSettingInfo : SettingBase
    {
        /// <summary>
        /// 纳华酸商户名
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 版本（1.6.2）
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 主域名
        /// </summary>
        public string MainUrl { get; set; }
        /// <summary>
        /// UTF8
        /// </summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// 纳华酸商户账号（商铺ID）
        /// </summary>
        public string ShopID { get; set; }
        /// <summary>
        /// 商铺名称名（最长无限制）
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 回调地址
        /// </summary>
        public string SyncUrl { get; set; }
        /// <summary>
        /// 商铺密钥（商户系统获取此密钥与支付系统交互做校验使用，请妥善保管。数据源：纳华酸系统）
        /// </summary>
        public string ShopKey { get; set; }
    }
}
