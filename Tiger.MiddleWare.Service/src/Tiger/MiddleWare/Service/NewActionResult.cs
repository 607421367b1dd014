namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 商品检索结果
    /// </summary>
    public static class NewActionResult
    {
        /// <summary>
        /// 按称重码检索商品: success, msg and the item rows (PriceHandler.ReGetItemPrice).
        /// </summary>
        public static object GetItemReslut(string applyCode, string posCode, string weighCode, string sourceCode, string orderTime)
        {
            object itemInfo = null;
            if (PriceHandler.ReGetItemPrice(weighCode, applyCode, posCode, ref itemInfo))
            {
                return new { success = true, msg = "检索成功", itemInfo = itemInfo };
            }
            return new { success = false, msg = "未查询到商品信息" };
        }
    }
}
