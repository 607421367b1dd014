namespace Global
{
    /// <summary>
    /// Base address of the cloud service that hands the mobile app its workstation addresses. The
    /// address is not kept in this code base, so it is unset: the request fails and the caller
    /// shows its error.
    /// </summary>
    public static class HttpToUrl
    {
        public static string baseHttp;
    }
}
