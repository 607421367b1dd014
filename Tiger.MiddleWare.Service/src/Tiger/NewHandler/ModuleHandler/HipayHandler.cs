namespace Tiger.NewHandler.ModuleHandler
{
    /// <summary>
    /// 自助机刷脸类微信支付（wechatldh）：与 alipayldh 一样按刷脸付款码提交。
    /// </summary>
    public static class HipayHandler
    {
        /// <summary>
        /// 提交微信订单并支付；buyerUserId 不参与微信下单。
        /// </summary>
        public static Tiger.Alipay.Trade.W82OrderResult WechatPay(string sheetNo, string subject, decimal amount, string userBarcode, string buyerUserId, string branchNo, string terminalID, string itemInfo)
        {
            return Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, itemInfo, true);
        }
    }
}
