namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    /// <summary>
    /// 富友退款状态, as the W82 refund State the tills read.
    /// </summary>
    public enum RefundResult
    {
        /// <summary>
        /// 未知(失败或无结果)
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// 退款成功
        /// </summary>
        Successed = 1,
        /// <summary>
        /// 已冲正
        /// </summary>
        Reversed = 2
    }
}
