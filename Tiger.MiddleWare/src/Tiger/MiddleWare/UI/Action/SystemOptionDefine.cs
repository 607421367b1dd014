namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// System option names; each constant holds its own member name.
    /// </summary>
    public static class SystemOptionDefine
    {
        public const string c_ScbUrl = "c_ScbUrl";
    }
}
