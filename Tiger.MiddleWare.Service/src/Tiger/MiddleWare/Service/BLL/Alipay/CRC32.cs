using System.Text;
using ICSharpCode.SharpZipLib.Checksum;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// CRC-32 校验值
    /// </summary>
    public static class CRC32
    {
        /// <summary>
        /// The CRC-32 of the text's UTF-8 bytes.
        /// </summary>
        public static uint GetValue(string text)
        {
            Crc32 crc = new Crc32();
            crc.Update(Encoding.UTF8.GetBytes(text));
            return (uint)crc.Value;
        }
    }
}
