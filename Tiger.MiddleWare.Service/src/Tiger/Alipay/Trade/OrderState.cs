namespace Tiger.Alipay.Trade
{
    /// <summary>
    /// 支付调用的结果状态值（写入 W82OrderResult.State 等）
    /// </summary>
    public static class OrderState
    {
        /// <summary>
        /// 调用出错（异常或终端登记被拒绝）
        /// </summary>
        public const int Error = (int)W82OrderResultState.Exception;

        /// <summary>
        /// 未通过升级、授权或停用检查
        /// </summary>
        public const int OtherError = (int)W82OrderResultState.InterfaceNotOpen;
    }
}
