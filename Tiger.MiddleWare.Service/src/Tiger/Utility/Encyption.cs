using System.Security.Cryptography;

namespace Tiger.Utility
{
    /// <summary>
    /// 加解密工具 of the service.
    /// </summary>
    public static class Encyption
    {
        /// <summary>
        /// Reads the product's time-limited licence data. Its key is not part of this source, so
        /// such data cannot be read and is refused (the caller then grants nothing).
        /// </summary>
        public static object RSADecryptData(string encryptedData)
        {
            throw new CryptographicException("The key for this data is not available.");
        }

        /// <summary>
        /// 加密/解密 a stored password or amount, the same way the mobile-app service does.
        /// </summary>
        public static string EncyptPass(string val, bool isfashion)
        {
            return ObmeNia.Service.Utility.Utility.EncyptPass(val, isfashion);
        }
    }
}
