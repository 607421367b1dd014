namespace Tiger.MiddleWare.UI.Action.OMC
{
    /// <summary>
    /// The system option that holds the OMC registration number; the constant holds its own
    /// member name.
    /// </summary>
    public static class Global
    {
        public const string OMC_KEY = "OMC_KEY";
    }
}
