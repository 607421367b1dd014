namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店数据状态
    /// </summary>
    public enum AlipayDataStateInfo
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0
    }
}
