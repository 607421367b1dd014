using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    /// <summary>
    /// 富友订单状态, as the W82 order State the tills read.
    /// </summary>
    public enum OrderResult
    {
        /// <summary>
        /// 失败
        /// </summary>
        Failed = W82OrderResultState.Fail,
        /// <summary>
        /// 成功
        /// </summary>
        Successed = W82OrderResultState.Success,
        /// <summary>
        /// 付款中
        /// </summary>
        Processing = W82OrderResultState.Pending,
        /// <summary>
        /// 未付款(已撤销)
        /// </summary>
        Revoked = W82OrderResultState.Orderclose,
        /// <summary>
        /// 已退款
        /// </summary>
        Refunded = W82OrderResultState.Orderclose,
        /// <summary>
        /// 已冲正
        /// </summary>
        Reversed = W82OrderResultState.Orderclose
    }
}
