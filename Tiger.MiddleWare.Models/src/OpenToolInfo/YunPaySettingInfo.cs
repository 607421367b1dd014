using System;
using System.Text;
using Newtonsoft.Json;

using Tiger.Utility;


namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// Settings for the bank-card gateway. Version, Encoding, SignMethod and IfValidateCNName are
    /// fixed getters with no setter, so callers cannot change them and Json.NET leaves them
    /// untouched when it deserializes this type.
    /// </summary>
    public class YunPaySettingInfo : SettingBase
    {
        #region Public Properties

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get { return "5.0.0"; } }

        /// <summary>
        /// 字符集编码 默认"UTF-8"
        /// </summary>
        public string Encoding { get { return "UTF-8"; } }

        /// <summary>
        /// 签名方法
        /// </summary>
        public string SignMethod { get { return "01"; } }

        /// <summary>
        /// 交易类型
        /// 支付 01
        /// 退货 04
        /// 消费撤销 31
        /// 撤销 32
        /// </summary>
        public string AccessType { get; set; }

        /// <summary>
        /// 收单机构号
        /// </summary>
        public string AccInsCode { get; set; }

        /// <summary>
        /// 商户类别
        /// </summary>
        public string MerCatCode { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public string MerId { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        public string MerName { get; set; }

        /// <summary>
        /// 二级商户编号
        /// </summary>
        public string SubMerId { get; set; }

        /// <summary>
        /// 二级商户名称
        /// </summary>
        public string SubMerName { get; set; }

        /// <summary>
        /// 二级商户缩写
        /// </summary>
        public string SubMerAbbr { get; set; }


        #region Private Keys

        /// <summary>
        /// 私钥
        /// </summary>
        public string SignCertPath { get; set; }

        /// <summary>
        /// 私钥密码
        /// </summary>
        public string SignCertPwd { get; set; }

        #endregion


        #region PublicKey

        /// <summary>
        /// 公钥路径（X.509 证书文件）
        /// </summary>
        public string EncryptCertPath { get; set; }

        #endregion


        #region Security Key

        /// <summary>
        /// 密钥
        /// </summary>
        public string SecureKey { get; set; }

        #endregion


        /// <summary>
        /// 银联支付地址
        /// </summary>
        public string YunPayUrl { get; set; }

        /// <summary>
        /// 前台通知还有后台通知地址 = YunPayUrl + /gateway/api/backTransReq.do
        /// </summary>
        public string BackTransUrl
        {
            get { return YunPayUrl + "/gateway/api/backTransReq.do"; }
        }

        /// <summary>
        /// 交易状态查询地址 = YunPayUrl + /gateway/api/queryTrans.do
        /// </summary>
        public string SingleQueryUrl
        {
            // Follows the same rule as BackTransUrl: this value is derived from YunPayUrl on every
            // read and is never stored, so changing YunPayUrl changes both addresses.
            get { return YunPayUrl + "/gateway/api/queryTrans.do"; }
        }

        /// <summary>
        /// 证书文件夹地址
        /// </summary>
        public string ValidateCertDir { get; set; }

        /// <summary>
        /// 是否验证银联证书CN域的CN域名 默认true
        /// </summary>
        public string IfValidateCNName { get { return "true"; } }

        /// <summary>
        /// 父级证书路径
        /// </summary>
        public string RootCertPath { get; set; }

        /// <summary>
        /// 中间证书路径
        /// </summary>
        public string MiddleCertPath { get; set; }

        #endregion Public Properties


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public YunPaySettingInfo()
        {
        }

        #endregion

    }
}
