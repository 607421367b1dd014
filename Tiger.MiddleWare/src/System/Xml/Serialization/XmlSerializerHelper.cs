using System.IO;

namespace System.Xml.Serialization
{
    /// <summary>
    /// XML 序列化
    /// </summary>
    public static class XmlSerializerHelper
    {
        /// <summary>
        /// Serializes the object under the given default namespace ("" for none).
        /// </summary>
        public static string XmlSerialize(object o, string defaultNamespace)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(o.GetType(), defaultNamespace).Serialize(writer, o);
                return writer.ToString();
            }
        }
    }
}
