using Tiger.MiddleWare.Config;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 簡訊寄送者
    /// </summary>
    public class SmsSender
    {
        /// <summary>
        /// 簡訊平台類型
        /// </summary>
        public SmsTerrace SmsTerrace { get; set; }

        /// <summary>
        /// 寄送者帳號
        /// </summary>
        public string SenderAccount { get; set; }

        /// <summary>
        /// 寄送者密碼
        /// </summary>
        public string SenderPassWord { get; set; }

        /// <summary>
        /// 子帳號
        /// 如易簡訊需要額外帳號的
        /// </summary>
        public string ExtendCode { get; set; }

        /// <summary>
        /// 簡訊位置
        /// 如易簡訊需要進入點
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// 是否傳送語音訊息(這個只有三竹語音支援)
        /// 預設是false,以傳送簡訊發送
        /// </summary>
        public bool IsSendVoiceMessage { get; set; }

        /// <summary>
        /// 初始物件
        /// </summary>
        public SmsSender()
        {
            // SmsTerrace is cast straight from the configured SenderType number, so that setting
            // must hold a value defined in SmsTerrace. ExtendCode is not read from the config here
            // and stays null until a caller sets it.
            this.SmsTerrace = (SmsTerrace)MWSettingConfigManager.Config.SenderType;
            this.SenderAccount = MWSettingConfigManager.Config.SenderAccount;
            this.SenderPassWord = MWSettingConfigManager.Config.SenderPassWord;
            this.ServiceUrl = MWSettingConfigManager.Config.ServiceUrl;
            // Text message is the default; voice is only chosen when a caller turns this on.
            this.IsSendVoiceMessage = false;
        }
    }
}
