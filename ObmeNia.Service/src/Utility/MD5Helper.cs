namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// Encryption helpers of the requests.
    /// </summary>
    public static class MD5Helper
    {
        /// <summary>
        /// DES-encrypts text with key (see Utility.DesEncrypt); returns base64.
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            return Utility.DesEncrypt(text, key);
        }
    }
}
