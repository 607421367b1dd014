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

        /// <summary>
        /// Decrypts base64 RSA (PKCS#1 v1.5) text with the private key given as .NET XML key
        /// text; returns the UTF-8 text.
        /// </summary>
        public static string DecryptRSA(string ciphertext, string xmlPrivateKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPrivateKey);
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(ciphertext), false));
            }
        }

        /// <summary>
        /// MD5 of the bytes as lower-case hex (callers upper-case it where a gateway wants that).
        /// </summary>
        public static string GetMD5HashFromByte(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(data))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        /// <summary>
        /// Encrypts text with DES (CBC) for the CCB gateway, key and IV the first 8 UTF-8 bytes of
        /// key (as DecryptDES reads it); returns base64.
        /// </summary>
        public static string CCBDESEncrypt(string text, string key)
        {
            byte[] keyBytes = new byte[8];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, keyBytes, Math.Min(given.Length, keyBytes.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes })
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
