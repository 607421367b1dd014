namespace Tiger.NewHandler.Tools
{
    public static partial class TigerDataHelper
    {
        /// <summary>
        /// 按商品编码取PLU信息（与 GetItemPlu 相同的查找）
        /// </summary>
        public static object GetItemPluInfo(string itemCode, int type)
        {
            return Tiger.MiddleWare.Service.BLL.Plu.GetItemInfoFromPlu(itemCode, type);
        }
    }
}
