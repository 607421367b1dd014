/*
 * WeChat payment settings. Most values are plain stored properties, but IP, ProxyUrl and NotifyUrl
 * are looked up through GetConfigValue each time they are read.
 */
using System.Collections.Generic;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class WechatSettingInfo : SettingBase
    {
        public WechatSettingInfo() { }
        public string WechatAppID { get; set; }
        public string WechatAPPSecret { get; set; }
        public string MchID { get; set; }
        public string FeeType { get; set; }
        public string MchKey { get; set; }
        public string SslcertPath { get; set; }
        public string SslcertKey { get; set; }
        /// <summary>
        /// 开启微信支付的分支
        /// </summary>
        public Dictionary<string, string> BranchWechats { get; set; }
        /// <summary>
        /// The setter is empty, so any assigned value, including one from deserialization, is
        /// dropped.
        /// </summary>
        public string IP { get { return GetConfigValue("IP"); } set { } }
        public string ProxyUrl { get { return GetConfigValue("ProxyUrl"); } set { } }

        /// <summary>
        /// Joins the BusinessLogicApiUrl value and the page path with no separator, so that value
        /// must end in a slash: "api/" gives "api/Wachat/WechatNotifyPage.aspx".
        /// </summary>
        public string NotifyUrl { get { return GetConfigValue("BusinessLogicApiUrl") + "Wachat/WechatNotifyPage.aspx"; } set { } }

        /// <summary>
        /// 不上传订单商品
        /// </summary>
        public bool NoUploadItem { get; set; }
    }
}
