using System.Text;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 值转换
    /// </summary>
    public static class ConvertHelper
    {
        /// <summary>
        /// The value as text; null gives "".
        /// </summary>
        public static string ToString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 转全角 (SBC case): half-width ASCII characters become their full-width forms and a space
        /// becomes the ideographic space. Null gives "".
        /// </summary>
        public static string ToSBCString(object value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in ToString(value))
            {
                if (c == ' ')
                {
                    sb.Append('\u3000');
                }
                else if (c > ' ' && c < '\u007f')
                {
                    sb.Append((char)(c + 0xFEE0));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
