using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 进销存对账单传输模型
    /// </summary>
    [DataContract]
    public class JxcflowRequest
    {
        /// <summary>
        /// 身份标识
        /// </summary>
        [DataMember]
        public AuthInfo Auth { get; set; }
        /// <summary>
        /// Statements sent for import. No Name is set on the DataMember, so the wire name is the
        /// property name and renaming it changes the contract. If the element is absent, the array
        /// stays null.
        /// </summary>
        [DataMember]
        public JxcFlow[] JxcFlows { get; set; }
    }

    /// <summary>
    /// 库存同步传输模型
    /// </summary>
    [DataContract]
    public class StockRequest
    {
        /// <summary>
        /// 身份验证信息
        /// </summary>
        [DataMember]
        public AuthInfo Auth { get; set; }
        /// <summary>
        /// 商品库存数据
        /// </summary>
        [DataMember]
        public pt_affiliate_stock[] Stocks { get; set; }
        /// <summary>
        /// Store code for the whole batch. It is camelCase, unlike affiliate_no on the other
        /// models. The wire name follows this spelling, so renaming it breaks existing callers.
        /// </summary>
        [DataMember]
        public string affiliateNo { get; set; }
    }

    /// <summary>
    /// 进销存反审核对账单传输模型
    /// </summary>
    [DataContract]
    public class JxcflowUnapproveRequest
    {
        /// <summary>
        /// 身份标识
        /// </summary>
        [DataMember]
        public AuthInfo Auth { get; set; }
        /// <summary>
        /// Statements to withdraw. If the element is absent, the array stays null, and it can also
        /// arrive empty.
        /// </summary>
        [DataMember]
        public UnapprovedJxcFlow[] UnapprovedJxcFlows { get; set; }
    }

    /// <summary>
    /// DC返回数据格式
    /// </summary>
    public class DCResultMessage
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string Success = "成功";
        /// <summary>
        /// 未提供身份验证信息
        /// </summary>
        public const string NoAuthInfo = "未提供身份验证信息";
        /// <summary>
        /// 验证不通过
        /// </summary>
        public const string AuthError = "身份验证失败，错误的帐户或密码";
        /// <summary>
        /// 未提交数据
        /// </summary>
        public const string NoRequestData = "未提交数据";
        /// <summary>
        /// 数据错误
        /// </summary>
        public const string DataValidateError = "数据较验失败";
        /// <summary>
        /// 系统异常
        /// </summary>
        public const string ApplicationError = "应用程序失败";
        /// <summary>
        /// 重复导入
        /// </summary>
        public const string UploadDumplicate = "数据重复";
    }
}
