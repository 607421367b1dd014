using System.Security.Cryptography;

namespace Tiger.Utility
{
    /// <summary>
    /// 加解密工具. The key of the product's delay (trial extension) data is not part of this
    /// source, so Decrypt cannot read such data and refuses it.
    /// </summary>
    public static class SecurityHelper
    {
        public static string Decrypt(string encryptedData)
        {
            throw new CryptographicException("The key for this data is not available.");
        }
    }
}
