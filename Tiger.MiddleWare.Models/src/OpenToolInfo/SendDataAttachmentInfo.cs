/*
 * Holds the attachment settings used when sending data: the attachment format, whether an
 * attachment is sent at all, and one send level each for WeChat, email, SMS and other channels.
 * The constructor fills every property with a default through SetDefault, so a new instance is
 * complete before any caller sets values. Values assigned after construction, such as by an object
 * initializer, replace those defaults.
 */
using Newtonsoft.Json;

using Tiger.Utility;


namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 发送数据附件设置类
    /// </summary>
    public class SendDataAttachmentInfo
    {
        #region Public Properties

        /// <summary>
        /// 附件类型
        /// </summary>
        public SendDataAttachmentType AttachmentType { get; set; }

        /// <summary>
        /// 是否发送附件
        /// </summary>
        public bool IsSendAttachment { get; set; }

        /// <summary>
        /// 微信发送优先级
        /// </summary>
        public SendDataSendDataLevel WechatSendLevel { get; set; }

        /// <summary>
        /// 邮箱发送优先级
        /// </summary>
        public SendDataSendDataLevel EmailSendLevel { get; set; }

        /// <summary>
        /// 短信发送优先级
        /// </summary>
        public SendDataSendDataLevel SmsSendLevel { get; set; }

        /// <summary>
        /// 其它发送优先级
        /// </summary>
        public SendDataSendDataLevel OtherSendLevel { get; set; }

        #endregion Public Properties


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SendDataAttachmentInfo()
        {
            // Runs before any object initializer, so initializer values override these defaults
            // rather than being overwritten by them.
            SetDefault(this);
        }

        #endregion Constructor


        #region Private Methods

        /// <summary>
        /// Writes to the instance it is given; the constructor passes itself.
        /// </summary>
        private void SetDefault(SendDataAttachmentInfo info)
        {
            // Excel is value 2 of SendDataAttachmentType.
            info.AttachmentType = SendDataAttachmentType.Excel;
            info.IsSendAttachment = true;
            info.WechatSendLevel = SendDataSendDataLevel.Second;
            // Email alone gets First, WeChat and SMS share Second, and other channels get Three.
            info.EmailSendLevel = SendDataSendDataLevel.First;
            info.SmsSendLevel = SendDataSendDataLevel.Second;
            info.OtherSendLevel = SendDataSendDataLevel.Three;
        }

        #endregion
    }
}
