/*
 * Builds a MAC by encrypting the parameter string with MD5Helper.CCBDESEncrypt under eight
 * characters of the merchant or configured key, then percent-escaping in uppercase only those
 * result characters that URL encoding changes.
 */
using System;
using System.Text;
using System.Web;
using ZaldeRix;//MD5Helper
namespace Tiger.MiddleWare.Service.BLL.CCB
{
    class Sign
    {
        /// <summary>
        /// 生成MAC
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="mchKey"></param>
        /// <returns></returns>
        public static string MakeSign(object parameter, object mchKey)
        {
            try
            {
                string key = "";
                // A null mchKey falls back to Config.MchKey.
                if (string.IsNullOrEmpty((string)mchKey))
                {
                    key = Config.MchKey.Substring(Config.MchKey.Length - 30, 8);
                }
                else
                {
                    // Takes eight characters starting 30 from the end, so a 40-character key gives
                    // indices 10 to 17.
                    key = ((string)mchKey).Substring(((string)mchKey).Length - 30, 8);
                }
                string str = MD5Helper.CCBDESEncrypt((string)parameter, key);
                StringBuilder sb = new StringBuilder();
                char[] chrRule = str.ToCharArray();
                //处理特殊字符
                foreach (char chr in chrRule)
                {
                    string recv = HttpUtility.UrlEncode(chr.ToString(), Encoding.GetEncoding(437));
                    //特理二位字符
                    if (recv.Length > 1)
                    {
                        sb.Append(recv.ToUpper());
                    }
                    else
                    {
                        sb.Append(chr);
                    }
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure, including a key under 30 characters, yields an empty string.
                return "";
            }
        }
    }
}
