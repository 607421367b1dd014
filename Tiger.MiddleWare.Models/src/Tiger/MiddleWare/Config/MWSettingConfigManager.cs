namespace Tiger.MiddleWare.Config
{
    /// <summary>
    /// 中间件设置: the SMS sender settings that a new SmsSender starts from. Config is the one
    /// shared instance; its values stay empty (type 0, which is no SmsTerrace provider) until set.
    /// </summary>
    public class MWSettingConfigManager
    {
        /// <summary>
        /// 当前设置
        /// </summary>
        public static readonly MWSettingConfigManager Config = new MWSettingConfigManager();

        /// <summary>
        /// 短信平台类型(SmsTerrace 的数值)
        /// </summary>
        public int SenderType { get; set; }

        /// <summary>
        /// 发送者账号
        /// </summary>
        public string SenderAccount { get; set; }

        /// <summary>
        /// 发送者密码
        /// </summary>
        public string SenderPassWord { get; set; }

        /// <summary>
        /// 短信服务地址
        /// </summary>
        public string ServiceUrl { get; set; }
    }
}
