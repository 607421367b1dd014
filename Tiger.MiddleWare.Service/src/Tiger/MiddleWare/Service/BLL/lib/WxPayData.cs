using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /// <summary>
    /// 微信支付数据: the named values of one WeChat Pay request or reply, kept sorted by name
    /// (the order the signature needs), written and read as the gateway's XML.
    /// </summary>
    public class WxPayData
    {
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        /// <summary>
        /// The value, or null when the name is not set.
        /// </summary>
        public object GetValue(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o;
        }

        public bool IsSet(string key)
        {
            object o;
            return m_values.TryGetValue(key, out o) && o != null;
        }

        public SortedDictionary<string, object> GetValues()
        {
            return m_values;
        }

        /// <summary>
        /// &lt;xml&gt;&lt;name&gt;value&lt;/name&gt;...&lt;/xml&gt;; numbers bare, text in CDATA.
        /// </summary>
        public string ToXml()
        {
            if (m_values.Count == 0)
            {
                throw new WxPayException("WxPayData数据为空!");
            }
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new WxPayException("WxPayData内部含有值为null的字段!");
                }
                if (pair.Value is int || pair.Value is long)
                {
                    xml.Append("<" + pair.Key + ">" + pair.Value + "</" + pair.Key + ">");
                }
                else
                {
                    xml.Append("<" + pair.Key + "><![CDATA[" + pair.Value + "]]></" + pair.Key + ">");
                }
            }
            xml.Append("</xml>");
            return xml.ToString();
        }

        /// <summary>
        /// Reads a gateway reply; its signature is checked by CheckSign.
        /// </summary>
        public SortedDictionary<string, object> FromXml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new WxPayException("将空的xml串转换为WxPayData不合法!");
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    m_values[node.Name] = node.InnerText;
                }
            }
            return m_values;
        }

        /// <summary>
        /// name=value pairs joined by '&amp;', leaving out sign and empty values: the text that is
        /// signed.
        /// </summary>
        public string ToUrl()
        {
            StringBuilder buff = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Key != "sign" && pair.Value != null && pair.Value.ToString() != "")
                {
                    buff.Append(pair.Key + "=" + pair.Value + "&");
                }
            }
            return buff.ToString().TrimEnd('&');
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(m_values);
        }

        /// <summary>
        /// One name=value per line, for logs and messages.
        /// </summary>
        public string ToPrintStr()
        {
            StringBuilder str = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                str.Append(pair.Key + "=" + pair.Value + "\r\n");
            }
            return str.ToString();
        }

        /// <summary>
        /// The signature with the merchant key: MD5 of "ToUrl()&amp;key=KEY", or HMAC-SHA256 with
        /// the key when sign_type says so; upper-case hex.
        /// </summary>
        public string MakeSign()
        {
            string text = ToUrl() + "&key=" + WxPayConfig.KEY;
            byte[] hash;
            if (Convert.ToString(GetValue("sign_type")) == "HMAC-SHA256")
            {
                using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(WxPayConfig.KEY)))
                {
                    hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
                }
            }
            else
            {
                using (MD5 md5 = MD5.Create())
                {
                    hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                }
            }
            StringBuilder sign = new StringBuilder();
            foreach (byte b in hash)
            {
                sign.Append(b.ToString("X2"));
            }
            return sign.ToString();
        }

        /// <summary>
        /// Throws WxPayException when the reply has no signature or a wrong one.
        /// </summary>
        public bool CheckSign()
        {
            if (!IsSet("sign") || GetValue("sign").ToString() == "")
            {
                throw new WxPayException("WxPayData签名存在但不合法!");
            }
            if (GetValue("sign").ToString() != MakeSign())
            {
                throw new WxPayException("WxPayData签名验证错误!");
            }
            return true;
        }
    }
}
