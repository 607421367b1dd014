using System.Collections.Generic;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 支付宝支付配置
    /// </summary>
    public class AlipaySettingInfo : SettingBase
    {
        /// <summary>
        /// 支付宝AppID
        /// </summary>
        public string AlipayAppID { get; set; }
        /// <summary>
        /// 子商户号AppToken
        /// </summary>
        public Dictionary<string,string> BranchTokens { get; set; }
        /// <summary>
        /// 支付宝账号
        /// </summary>
        public string AlipayAccount { get; set; }
        /// <summary>
        /// 支付宝合作者身份ID
        /// </summary>
        public string AlipayPID { get; set; }
        /// <summary>
        /// 是否是支付宝型分主商户
        /// 如果是,则交易时,下载主商户标识为<c>true</c>
        /// </summary>
        public bool IsUserMainBranch { get; set; }
        /// <summary>
        /// 主商户Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 是否跳转收银台页面
        /// </summary>
        public bool IsMiniMch { get; set; }
        /// <summary>
        /// 不上传商品信息
        /// </summary>
        public bool NoUploadItem { get; set; }
    }
}
