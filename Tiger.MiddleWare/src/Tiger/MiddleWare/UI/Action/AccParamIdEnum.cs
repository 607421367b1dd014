namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// System option names the integral-pay tab reads; each constant holds its own member name.
    /// </summary>
    public static class AccParamIdEnum
    {
        public const string IntegralService = "IntegralService";
        public const string IsDebug = "IsDebug";
        public const string ProductID = "ProductID";
        public const string TigerPassword = "TigerPassword";
        public const string es = "es";
    }
}
