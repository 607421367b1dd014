namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Markers of the plain-text service error reply.
    /// </summary>
    public static class Constant
    {
        public const string ERR_SERVICE_SUFFIX = "ERR_SERVICE";
    }
}
