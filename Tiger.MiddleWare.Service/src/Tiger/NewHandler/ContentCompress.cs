using System.IO.Compression;

using Globals;

namespace Tiger.NewHandler
{
    /// <summary>
    /// 数据块压缩：GZip压缩/解压（与 Globals.TigerConver.BytesToData 读取的数据块格式相同）。
    /// </summary>
    public static class ContentCompress
    {
        /// <summary>
        /// 按 mode 压缩或解压数据
        /// </summary>
        public static byte[] Compress(byte[] data, CompressionMode mode)
        {
            return ZipHelper.GZipCompression(data, mode);
        }
    }
}
