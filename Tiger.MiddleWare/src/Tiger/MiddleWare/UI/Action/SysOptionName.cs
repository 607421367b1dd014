namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// System option names; each constant holds its own member name.
    /// </summary>
    public static class SysOptionName
    {
        public const string ABL_GDSocketIP = "ABL_GDSocketIP";
    }
}
