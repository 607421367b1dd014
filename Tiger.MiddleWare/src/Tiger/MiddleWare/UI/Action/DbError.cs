namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// Keys under which database errors are logged; each constant holds its own member name.
    /// </summary>
    public static class DbError
    {
        public const string DBEXCEPTION = "DBEXCEPTION";
    }
}
