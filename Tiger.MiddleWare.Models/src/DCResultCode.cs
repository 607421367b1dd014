using Tiger.Utility;
using System.ComponentModel;
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Values and their Description text may be shown to callers, so reordering or renumbering
    /// changes what existing clients receive.
    /// </summary>
    [TypeConverter(typeof(DescriptionEnumConverter))]
    public enum DCResultCode
    {
        /// <summary>
        /// Success must stay zero; the later codes take implicit consecutive values and shift if
        /// one is inserted.
        /// </summary>
        [Description("成功")]
        Success = 0,

        /// <summary>
        /// 未提供认证信息
        /// </summary>
        [Description("未提供身份验证信息")]
        NoAuthInfo,
        /// <summary>
        /// 帐户或密码错误
        /// </summary>
        [Description("身份验证失败，错误的帐户或密码")]
        AuthError,
        /// <summary>
        /// 未提供请求数据
        /// </summary>
        [Description("未提交数据")]
        NoRequestData,
        /// <summary>
        /// 数据较验失败
        /// </summary>
        [Description("数据较验失败")]
        DataValidateError,
        /// <summary>
        /// 应用程序失败
        /// </summary>
        [Description("应用程序失败")]
        ApplicationError,
        /// <summary>
        /// 可能重复的数据
        /// </summary>
        [Description("数据重复")]
        UploadDumplicate, // 数据重复提交
        // The names the upload service (JMDUploadDataHelper) uses: missing credentials, no data
        // sent, a failed account check, an exception. They carry no Description of their own;
        // DescriptionEnumConverter gives the text of the member above with the same value.
        AuthFailure = NoAuthInfo,
        DataFormatError = NoRequestData,
        DbExecFailure = AuthError,
        ServiceError = ApplicationError
    }
}
