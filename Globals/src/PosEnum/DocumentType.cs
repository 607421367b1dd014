namespace Globals.PosEnum
{
    /// <summary>
    /// 当前采购库存单据的当前类型
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        /// 销售单据
        /// </summary>
        saleDocument,
        /// <summary>
        /// 收款单据
        /// </summary>
        payDocument
    }
}
