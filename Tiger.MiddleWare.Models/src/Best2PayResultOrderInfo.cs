/*
 * Carries an order's trade, payment, merchant and buyer values as a plain property bag with no
 * logic or validation, and each property is a string.
 */
namespace Tiger.MiddleWare.Models
{
    public class Best2PayResultOrderInfo
    {
        public string outTradeNo { get; set; }
        public string tradeNo { get; set; }
        /// <summary>
        /// Amounts, dates and the refund and close flags below are all held as text, so any parsing
        /// or formatting falls to the code that fills or reads them.
        /// </summary>
        public string tradeAmt { get; set; }
        public string payAmt { get; set; }
        public string tradeFinishedDate { get; set; }
        public string tradeStatus { get; set; }
        public string merchantName { get; set; }
        //商户编号
        public string merchantNo { get; set; }
        //买家登录账号
        public string buyerLoginNo { get; set; }
        //是否允许退款
        public string refundFlag { get; set; }
        //是否允许关闭支付会话
        public string closeFlag { get; set; }
        //支付完成时间
        public string payFinishedDate { get; set; }
        //支付结果码
        public string payResultCode { get; set; }
        //支付结果描述
        public string payResultDesc { get; set; }
        //商户订单信息
        public string Subject { get; set; }
        //折扣金额
        public string discountAmt { get; set; }
    }
}
