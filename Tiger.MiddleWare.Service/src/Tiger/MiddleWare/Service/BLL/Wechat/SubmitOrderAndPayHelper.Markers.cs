namespace Tiger.MiddleWare.Service.BLL.Wechat
{
    partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// The separators that mark a composite code "user id, separator, face code" (or
        /// "store^trade" for a query); each branch splits on the one it found.
        /// </summary>
        private static readonly string sfacepaytoBarCodePay = "^";
        private static readonly string sInternalXianxiaxiandingzhi = "*";
        private static readonly string sfacepay = ",";
        private static readonly string sInternalXianxiaxiandingzhiwxpay = "@";

        /// <summary>
        /// Until this date a call of the old face-pay entry is logged as soon to be dropped; no
        /// end date is set.
        /// </summary>
        private static readonly string sFacePayAbandonDate = "9999-12-31";
    }
}
