using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /// <summary>
    /// HTTP(S) transport of the WeChat Pay calls.
    /// </summary>
    public static class HttpService
    {
        /// <summary>
        /// Posts the XML and returns the reply text. isUseCert adds the merchant certificate
        /// (refund and reverse need it); timeout is in seconds.
        /// </summary>
        public static string Post(string xml, string url, bool isUseCert, int timeout)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout * 1000;
            request.ContentType = "text/xml";
            if (!string.IsNullOrEmpty(WxPayConfig.PROXY_URL))
            {
                request.Proxy = new WebProxy(WxPayConfig.PROXY_URL);
            }
            if (isUseCert)
            {
                request.ClientCertificates.Add(new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WxPayConfig.SSLCERT_PATH), WxPayConfig.SSLCERT_PASSWORD));
            }
            byte[] data = Encoding.UTF8.GetBytes(xml);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
