namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// Option names and version marks the TigerPay helper puts into its statements. They are not
    /// kept in this code base; each constant holds its own member name.
    /// </summary>
    public static class UtilityHelper
    {
        public const string IsOpenBranchName = "IsOpenBranchName";
        public const string LowVersionKey = "LowVersionKey";
        public const string OpenBranchTigerPayName = "OpenBranchTigerPayName";
        public const string OpenTigerPayName = "OpenTigerPayName";
        public const string TigerPlusNoPackVersion = "TigerPlusNoPackVersion";
        public const string TigerPlusVersion = "TigerPlusVersion";
    }
}
