namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// 提示文字
    /// </summary>
    public static class Caption
    {
        public static class Common
        {
            public const string Prompt = "提示";
        }

        public static class SupplierQuery
        {
            public const string CloseSupplierQuery = "确定要关闭供应商查询吗？";
        }
    }
}
