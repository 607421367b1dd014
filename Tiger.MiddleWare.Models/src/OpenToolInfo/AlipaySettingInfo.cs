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
        /// <summary>
        /// 网关地址
        /// </summary>
        public string CAlipayUrl { get; set; }
        /// <summary>
        /// 商户身份ID
        /// </summary>
        public string PartnerID { get; set; }
        /// <summary>
        /// 收款帐号
        /// </summary>
        public string Sellid { get; set; }
        /// <summary>
        /// 编码方法
        /// </summary>
        public string Inputcharset { get; set; }
        /// <summary>
        /// 商户对应的RSA公钥
        /// </summary>
        public string PublicKey { get; set; }
        /// <summary>
        /// 商户对应的RSA私钥(DOS签名)
        /// </summary>
        public string PrivateKey { get; set; }
        /// <summary>
        /// 终端同步地址
        /// </summary>
        public string Terminalsyncaddr { get; set; }
        /// <summary>
        /// 终端通知地址
        /// </summary>
        public string Terminalnotifyaddr { get; set; }
        /// <summary>
        /// 中间件同步地址
        /// </summary>
        public string Middlewaresyncaddr { get; set; }
        /// <summary>
        /// 中间件通知地址
        /// </summary>
        public string Middlewarenotifyaddr { get; set; }
        /// <summary>
        /// 开放平台AppID
        /// </summary>
        public string Appid { get; set; }
        /// <summary>
        /// 支付宝RSA公钥
        /// </summary>
        public string Alipayrsapublickey { get; set; }
        /// <summary>
        /// 应用RSA私钥
        /// </summary>
        public string ApplicationRsaPrivateKey { get; set; }
        /// <summary>
        /// 应用RSA公钥
        /// </summary>
        public string ApplicationRsaPublicKey { get; set; }
        /// <summary>
        /// 关闭标志
        /// </summary>
        public string CLoser { get; set; }
        /// <summary>
        /// 充值费率
        /// </summary>
        public string Recharge { get; set; }
        /// <summary>
        /// 授权令牌
        /// </summary>
        public string AccessToken { get; set; }
    }
}
