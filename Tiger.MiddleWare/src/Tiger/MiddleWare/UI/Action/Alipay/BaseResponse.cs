namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 返回结果基类: the gateway reply codes the shop queries compare against.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 调用成功
        /// </summary>
        public const string Code_Success = "10000";
        /// <summary>
        /// 业务处理失败
        /// </summary>
        public const string Code_Fail = "40004";
    }
}
