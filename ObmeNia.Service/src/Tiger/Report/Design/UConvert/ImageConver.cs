using System;
using System.Text;

namespace Tiger.Report.Design.UConvert
{
    /// <summary>
    /// Conversions of the report designer's stored data.
    /// </summary>
    public static class ImageConver
    {
        /// <summary>
        /// Decodes base64 text to the UTF-8 string it holds.
        /// </summary>
        public static string Base64StringToString(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
