using System.Reflection;
using System.Security;
using System.Text;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 实体转 XML: writes entities as elements named after T.
    /// </summary>
    public static class LDJModel<T>
    {
        /// <summary>
        /// One &lt;T&gt; element per entity, holding the given properties that the entity also has,
        /// indented by level tabs.
        /// </summary>
        public static string SubEntityToXml(PropertyInfo[] properties, object[] entities, int level)
        {
            string indent = new string('\t', level);
            StringBuilder xml = new StringBuilder();
            foreach (object entity in entities)
            {
                xml.Append(indent).Append('<').Append(typeof(T).Name).Append('>');
                foreach (PropertyInfo property in properties)
                {
                    PropertyInfo source = entity.GetType().GetProperty(property.Name);
                    if (source != null)
                    {
                        xml.Append('<').Append(property.Name).Append('>')
                            .Append(SecurityElement.Escape(System.Convert.ToString(source.GetValue(entity, null))))
                            .Append("</").Append(property.Name).Append('>');
                    }
                }
                xml.Append("</").Append(typeof(T).Name).Append('>');
            }
            return xml.ToString();
        }
    }
}
