using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZaldeRix
{
    /// <summary>
    /// 加密解密工具
    /// </summary>
    public static class MD5Helper
    {
        /// <summary>
        /// Decrypts base64 DES (CBC) text; key and IV are the first 8 UTF-8 bytes of key.
        /// </summary>
        public static string DecryptDES(string ciphertext, string key)
        {
            byte[] keyBytes = new byte[8];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, keyBytes, Math.Min(given.Length, keyBytes.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes })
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
    }
}
