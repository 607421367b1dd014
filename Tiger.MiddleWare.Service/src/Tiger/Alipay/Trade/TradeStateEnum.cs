namespace Tiger.Alipay.Trade
{
    /// <summary>
    /// 条码支付结果状态（写入 W82OrderResult.State），与 W82OrderResultState 的取值一致
    /// </summary>
    public enum TradeStateEnum
    {
        /// <summary>
        /// 初始化出错
        /// </summary>
        INIT_ERR = W82OrderResultState.Exception,
        /// <summary>
        /// 支付成功
        /// </summary>
        BARTENDER_SUCCESS = W82OrderResultState.Success,
        /// <summary>
        /// 等待用户付款
        /// </summary>
        BARTENDER_USERPAYING = W82OrderResultState.Pending,
        /// <summary>
        /// 状态未知
        /// </summary>
        BARTENDER_UNKNOWN = W82OrderResultState.Unknow,
        /// <summary>
        /// 交易完成
        /// </summary>
        BARTENDER_TRADE_FINISHED = W82OrderResultState.PayFinished,
        /// <summary>
        /// 支付宝收款成功
        /// </summary>
        ALIPAY_SUCCESS = W82OrderResultState.Success
    }
}
