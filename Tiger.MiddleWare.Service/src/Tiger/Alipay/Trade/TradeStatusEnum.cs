namespace Tiger.Alipay.Trade
{
    /// <summary>
    /// 条码支付结果代码（其名称写入 W82OrderResult.Code）
    /// </summary>
    public enum TradeStatusEnum
    {
        /// <summary>
        /// 支付成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 结果未知或等待付款
        /// </summary>
        UNKNOWN
    }
}
