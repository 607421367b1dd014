namespace Globals.PosEnum
{
    /// <summary>
    /// 标识销售的状态：正常销售还是退货
    /// </summary>
    public enum ItemSaleState
    {
        /// <summary>
        /// Without a zero member, default(ItemSaleState) matches neither Normal nor Return.
        /// </summary>
        Normal=1,//正常销售
        Return=2//退货
    }
}
