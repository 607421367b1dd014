using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Tiger.MiddleWare.Service.BLL.lib;

namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    /// <summary>
    /// OKPay数据: the named values of one OKPay request or reply, written and read as the same XML
    /// as WxPayData, signed with the OKPay client key and framed with the XML's length in front.
    /// </summary>
    public class OKPayData : WxPayData
    {
        /// <summary>
        /// The byte length (UTF-8) of ToXml(), as the decimal text sent in front of the XML.
        /// </summary>
        public string GetXmlLength()
        {
            return Encoding.UTF8.GetByteCount(ToXml()).ToString();
        }

        /// <summary>
        /// Reads a reply; a length written in front of the XML (as GetXmlLength does) is skipped.
        /// </summary>
        public new SortedDictionary<string, object> FromXml(string xml)
        {
            return base.FromXml(string.IsNullOrEmpty(xml) || xml.IndexOf('<') < 0 ? xml : xml.Substring(xml.IndexOf('<')));
        }

        /// <summary>
        /// The signature with the client key: MD5 of "ToUrl()&amp;key=KEY", upper-case hex.
        /// </summary>
        public string MakeSign(string clientKey)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(ToUrl() + "&key=" + clientKey));
            }
            StringBuilder sign = new StringBuilder();
            foreach (byte b in hash)
            {
                sign.Append(b.ToString("X2"));
            }
            return sign.ToString();
        }
    }
}
