namespace ZaldeRix
{
    using System;

    public static class LinkAddressHelper
    {
        public static bool ParseLinkAddress(string address, out LinkAddrss linkAddress)
        {
            Uri url;
            // The loop runs at most once; empty input yields false and null, while a malformed
            // address makes new Uri throw.
            for (; ; )
            {
                if (string.IsNullOrEmpty(address))
                {
                    linkAddress = null;
                    return false;
                }
                url = new Uri(address);
                break;
            }
            linkAddress = new LinkAddrss(url.Host, url.Port);
            return true;
        }

        public static string CombineUrl(string baseUri, string relativeUri)
        {
            return new Uri(new Uri(baseUri), relativeUri).ToString();
        }
    }

    public class LinkAddrss
    {
        public LinkAddrss(string url, int port)
        {
            Url = url;
            Port = port;
        }

        public LinkAddrss(string url,string port)
        {
            int p;
            Url = url;
            // Unparsable port text leaves Port at 0.
            int.TryParse(port, out p);
            Port = p;
        }

        public LinkAddrss(string url, decimal port)
        {
            Url = url;
            // The cast truncates, so 8080.9 becomes 8080.
            Port = (int)port;
        }

        private string _Url;
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>
        /// 地址（主机名，即 Url）
        /// </summary>
        public string Address
        {
            get { return _Url; }
        }

        private int _Port;
        /// <summary>
        /// 端口号
        /// </summary>
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        public override string ToString()
        {
            string linkAddressTemplate = "{0}:{1}";
            if (!Url.StartsWith("http"))
            {
                Url = String.Format("{0}{1}", "http://", Url);
            }
            return String.Format(linkAddressTemplate, Url, Port);
        }
    }
}
