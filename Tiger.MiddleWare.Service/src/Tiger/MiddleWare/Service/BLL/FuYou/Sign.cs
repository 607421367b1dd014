using System;
using System.Security.Cryptography;
using System.Text;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    /// <summary>
    /// 富友签名: MD5withRSA with the merchant's private key (base64 PKCS#8, as the merchant
    /// platform hands it out).
    /// </summary>
    public class Sign
    {
        /// <summary>
        /// The base64 signature of the text, in the configured charset.
        /// </summary>
        public static string sign(string content, string privateKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(RSAConverter.RSAPrivateKeyJava2DotNet(privateKey));
                return Convert.ToBase64String(rsa.SignData(Encoding.GetEncoding(Config.Charset).GetBytes(content), "MD5"));
            }
        }
    }
}
