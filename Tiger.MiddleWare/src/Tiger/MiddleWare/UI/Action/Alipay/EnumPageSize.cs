namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 分页大小
    /// </summary>
    public enum EnumPageSize
    {
        /// <summary>
        /// 每页门店数 (the shop list asks the gateway for 20 a page)
        /// </summary>
        ShopCount = 20
    }
}
