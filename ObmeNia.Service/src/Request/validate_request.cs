/*
 * Serves sys.md5 by returning, unserialized, an MD5 signature of uid, the inherited serial_no and
 * ctm, built from their UTF-8 bytes and rendered as 32 uppercase hex characters.
 */
using System.Security.Cryptography;
using System.Text;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 加密方式文件
    /// </summary>
    public class validate_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        #region  字段或属性
        public string uid { get; set; }

        public string ctm { get; set; }
        #endregion

        public string Execute() => SecurityString();

        /// <summary>
        /// Md5 加密
        /// </summary>
        /// <returns></returns>
        private string SecurityString()
        {
            // For uid a, serial_no b and ctm c the hashed text is *abc*; null parts add nothing.
            var encryptStr = "*" + uid + serial_no + ctm + "*";
            // 创建密码加密类对象
            MD5 md5 = MD5.Create();
            // 类型转换并且加密字符串
            byte[] md5Data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(encryptStr));
            StringBuilder encryptResult = new StringBuilder();
            // X2 pads each byte to two digits, so 10 becomes 0A.
            for (int i = 0; i < md5Data.Length; i++)
            {
                // 转换成16进制
                encryptResult.Append(md5Data[i].ToString("X2"));
            }
            return encryptResult.ToString();
        }

        public string RequestName()
        {
            return "sys.md5";
        }
    }
}
