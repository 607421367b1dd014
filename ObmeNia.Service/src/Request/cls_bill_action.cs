namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Actions of the item-validate request.
    /// </summary>
    public enum cls_bill_action
    {
        /// <summary>
        /// 客户退货
        /// </summary>
        ce_storage
    }
}
