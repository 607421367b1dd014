namespace Globals
{
    /// <summary>
    /// Result codes that requests put around an error message.
    /// </summary>
    public static class ResultCode
    {
        /// <summary>
        /// An exception that the request did not expect.
        /// </summary>
        public const string UnknownException = "UnknownException";
    }
}
