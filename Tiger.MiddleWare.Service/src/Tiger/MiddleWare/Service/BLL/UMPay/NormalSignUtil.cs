using System;
using System.Security.Cryptography;
using System.Text;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    /// <summary>
    /// 银盛(普通接口)签名: the HMAC-SHA1 signature of the Normal interface (sign_type HMAC-SHA1).
    /// </summary>
    public class NormalSignUtil
    {
        /// <summary>
        /// The SHA1 digest of the text, lower-case hex (the first of the two signing steps).
        /// </summary>
        public static string HmacSign(string value)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return ToHex(sha1.ComputeHash(Encoding.UTF8.GetBytes(value)));
            }
        }

        /// <summary>
        /// The HMAC-SHA1 of the text with the key, lower-case hex.
        /// </summary>
        public static string HmacSign(string value, string key)
        {
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key ?? "")))
            {
                return ToHex(hmac.ComputeHash(Encoding.UTF8.GetBytes(value)));
            }
        }

        private static string ToHex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
