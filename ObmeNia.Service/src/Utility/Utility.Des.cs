using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// DES text encryption of the utility methods.
    /// </summary>
    public partial class Utility
    {
        /// <summary>
        /// Encrypts text with DES (CBC); key and IV are the first 8 UTF-8 bytes of key. Returns base64.
        /// </summary>
        internal static string DesEncrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts base64 text made by DesEncrypt with the same key.
        /// </summary>
        internal static string DesDecrypt(string ciphertext, string key)
        {
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Convert.FromBase64String(ciphertext);
                    cs.Write(data, 0, data.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static DESCryptoServiceProvider CreateDes(string key)
        {
            byte[] keyBytes = new byte[8];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, keyBytes, Math.Min(given.Length, keyBytes.Length));
            return new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes };
        }
    }
}
