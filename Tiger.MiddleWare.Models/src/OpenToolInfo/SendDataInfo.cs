using Newtonsoft.Json;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 数据发送设置类
    /// </summary>
    public class SendDataInfo
    {
        #region Public Properties

        /// <summary>
        /// 邮箱发送账户
        /// </summary>
        public string EmailAccount { get; set; }

        /// <summary>
        /// 邮箱发送密码
        /// </summary>
        public string EmailPassWord { get; set; }

        /// <summary>
        /// 邮箱发送Smtp
        /// </summary>
        public string EmailSmtp { get; set; }

        /// <summary>
        /// 发送附件类型（二进制、Excel、HTML、Txt|二进制,Excel...）
        /// </summary>
        public string AttachmentFileType { get; set; }

        /// <summary>
        /// 保存份数
        /// </summary>
        public int BakNumber { get; set; }

        /// <summary>
        /// 是否关闭系统
        /// </summary>
        public bool CloseSystem { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }

        #endregion Public Properties


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SendDataInfo()
        {
            // Defaults are applied in the constructor. Json.NET runs the constructor before it
            // fills properties, so any value present in the JSON overrides these defaults, and any
            // value absent from the JSON keeps them.
            SetDefault(this);
        }

        #endregion Constructor


        #region Private Methods

        /// <summary>
        /// Writes to the instance passed in rather than to this. The only call passes this, so both
        /// refer to the same object.
        /// </summary>
        private void SetDefault(SendDataInfo info)
        {
            info.EmailAccount ="sender@mail.example";
            // Stored as free text, not as SendDataAttachmentType. Per the property comment,
            // several types may be joined with "|", so any reader must split the text and match
            // the names.
            info.AttachmentFileType ="二进制";
            // Ten backup copies are kept by default.
            info.BakNumber = 10;
            info.CloseSystem =false;
            info.Account="7";
            info.PassWord="7";
        }

        #endregion
    }

    /// <summary>
    /// 附件类型
    /// </summary>
    public enum SendDataAttachmentType
    {
        /// <summary>
        /// 二进制
        /// </summary>
        Binary = 1,        
        /// <summary>
        /// Excel
        /// </summary>
        Excel = 2,        
        /// <summary>
        /// Html
        /// </summary>
        Html = 3,        
        /// <summary>
        /// 文本
        /// </summary>
        Text = 4
    }
}
