using System.Xml;

namespace Tiger.Utility.WcfService
{
    /// <summary>
    /// WCF 服务辅助
    /// </summary>
    public static class WcfUtility
    {
        /// <summary>
        /// Reads the service's WSDL as one document (the ?singleWsdl page of the service at url).
        /// </summary>
        public static XmlDocument GenerateSingleWSDL(string url)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(url.TrimEnd('/') + "/?singleWsdl");
            return xml;
        }
    }
}
