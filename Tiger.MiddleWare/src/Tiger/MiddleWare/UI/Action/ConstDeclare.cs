namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// System option names; each constant holds its own member name.
    /// </summary>
    public static class ConstDeclare
    {
        public const string SYSOPTION_MID = "SYSOPTION_MID";
    }
}
