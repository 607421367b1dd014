namespace Tiger.MiddleWare.Service.BLL.Global
{
    /// <summary>
    /// 储值卡 SQL: the query texts SaveCardHelper builds its card queries from. The text is
    /// nowhere in the files; this is the plainest query the name implies (the charge bills of
    /// the member account, the table the other recharge queries read). The card number goes in
    /// as the parameter @cardID.
    /// </summary>
    internal static class SaveCardSQL
    {
        /// <summary>
        /// 充值记录: the charge bills of one card, newest first; tablePrefix goes before the
        /// table name ("" for the service's own database).
        /// </summary>
        internal static string rechargeList(string tablePrefix, object cardID)
        {
            return "SELECT BillNo, ChargeDate, ActualAmount, VipAccType, CardNo, AddAmount FROM " + tablePrefix
                + "SaleChargeBill WHERE CardNo = @cardID ORDER BY ChargeDate DESC";
        }
    }
}
