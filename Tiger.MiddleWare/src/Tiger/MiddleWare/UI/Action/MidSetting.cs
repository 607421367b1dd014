namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// Names of the MidSetting rows the helpers read and write. The names are not kept in this
    /// code base; each constant holds its own member name.
    /// </summary>
    public static class MidSetting
    {
        public const string BranchMiddleWareUrl = "BranchMiddleWareUrl";
        public const string Encoding = "Encoding";
        public const string IsOpenBranch = "IsOpenBranch";
        public const string Key = "Key";
        public const string MainUrl = "MainUrl";
        public const string MerchantId = "MerchantId";
        public const string MiddleWareUrl = "MiddleWareUrl";
        public const string ShopId = "ShopId";
        public const string ShopKey = "ShopKey";
        public const string ShopName = "ShopName";
        public const string SyncUrl = "SyncUrl";
        public const string Version = "Version";
    }
}
