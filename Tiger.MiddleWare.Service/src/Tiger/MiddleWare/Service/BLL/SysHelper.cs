using System.IO.Compression;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 系统帮助: compressing the bytes handed back to the POS.
    /// </summary>
    public static class SysHelper
    {
        /// <summary>
        /// The bytes (a byte[]) compressed or decompressed by mode
        /// (Tiger.NewHandler.ContentCompress.Compress).
        /// </summary>
        public static byte[] Compress(object data, CompressionMode mode)
        {
            return global::Tiger.NewHandler.ContentCompress.Compress((byte[])data, mode);
        }
    }
}
