using System.Security.Cryptography;
using System.Text;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 字符串转换扩展
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Parses the text as a decimal; text that does not parse gives defaultValue.
        /// </summary>
        public static decimal ToDecimal(this string value, decimal defaultValue)
        {
            decimal result;
            return decimal.TryParse(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// MD5 of the text followed by the key, as 32 upper-case hex digits.
        /// </summary>
        public static string MD5Encrypt(this string value, string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(value + key)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
