namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 自助终端的订单查询（ObmeNiaQuery 的各通道）
    /// </summary>
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 按收银单号查支付宝订单
        /// </summary>
        private static Tiger.Alipay.Trade.W82QueryResult QueryOrderByCashierNum(string cashierNum)
        {
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(cashierNum);
        }

        /// <summary>
        /// 会员卡支付的订单：按机构号与收银单号查
        /// </summary>
        private static Tiger.Alipay.Trade.W82QueryResult QueryMemberCardOrder(string divNum, string cashierNum)
        {
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(divNum, cashierNum);
        }

        /// <summary>
        /// 通知类订单（MYJ 通道）：按收银单号、单据号查微信订单
        /// </summary>
        private static Tiger.Alipay.Trade.W82QueryResult QueryNotifyOrder(string cashierNum, string billNum, string processingCode, string sheetNo)
        {
            return Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryOrder(cashierNum, sheetNo, false);
        }
    }
}
