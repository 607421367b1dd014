/*
 * Compresses and restores byte arrays entirely in memory, with no state shared between calls.
 * CompressBytes writes GZip-framed output, while both Compression overloads and Decompress use raw
 * Deflate, so GZip output from CompressBytes is a different format from what Decompress reads.
 * Each method copies its input into a MemoryStream, passes it through the compression stream and
 * returns the resulting buffer. The two-argument Compression handles both directions and returns
 * null on any exception instead of throwing.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Communication.Core.Compress
{
    /// <summary>
    /// 压缩数据类
    /// </summary>
    public static class CompressByte
    {
        /// <summary>
        /// 压缩字节数组
        /// </summary>
        [Obsolete]
        public static byte[] CompressBytes(byte[] bytes)
        {
            using (MemoryStream memory = new MemoryStream()) //初始化一个内存流
            {
                // The GZip stream is disposed before ToArray below because disposal writes the
                // final compressed block and trailer; reading the buffer inside this block would
                // return truncated output.
                using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress))
                {
                    gzip.Write(bytes, 0, bytes.Length); //把bytes写到压缩流gzip里，即初始的压缩分文件写到内存流里
                }

                return memory.ToArray(); //memory.ToArray是转化压缩后文件的方式
            }
        }

        /// <summary>
        /// byte[] 字节类型文件数据压缩存储
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Compression(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so closing the deflate stream flushes its last block without
                // disposing ms.
                using (DeflateStream def = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    def.Write(data, 0, data.Length);
                    // Close must come before ToArray so the final compressed block is already in
                    // ms.
                    def.Close();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// byte[] 字节类型文件数据解压还原
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The input is copied into a stream and then rewound to position 0, because the
                // deflate reader consumes from the current position.
                ms.Write(data, 0, data.Length);
                ms.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                // leaveOpen is true, so closing def later does not dispose ms.
                DeflateStream def = new DeflateStream(ms, CompressionMode.Decompress, true);
                MemoryStream tempStream = new MemoryStream();
                int size = 1024;
                byte[] b = new byte[size];
                while (true)
                {
                    // Decompressed bytes are read in 1024-byte chunks and appended to tempStream;
                    // when a read returns zero one more read is tried, and the loop ends once that
                    // read also returns zero.
                    int r = def.Read(b, 0, size);
                    if (r == 0)
                    {
                        r = def.Read(b, 0, size);
                    }
                    tempStream.Write(b, 0, r);
                    if (r == 0)
                        break;
                }
                def.Close();
                return tempStream.ToArray();
            }

        }

        /// <summary>
        /// 压缩或解压缩
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mode">压缩：CompressionMode.Compress, 解压：CompressionMode.Decompress</param>
        /// <returns></returns>
        public static byte[] Compression(byte[] data, CompressionMode mode)
        {
            // def is declared outside the try so the catch and finally blocks can close it
            // whichever branch created it.
            DeflateStream def = null;
            try
            {
                // Any mode other than Compress takes the decompress branch.
                if (mode == CompressionMode.Compress)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (def = new DeflateStream(ms, mode, true))
                        {
                            def.Write(data, 0, data.Length);
                            def.Close();
                            return ms.ToArray();
                        }
                    }
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ms.Write(data, 0, data.Length);
                        ms.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        def = new DeflateStream(ms, mode, true);
                        using (MemoryStream tempStream = new MemoryStream())
                        {
                            int size = 1024;
                            byte[] b = new byte[size];
                            while (true)
                            {
                                int r = def.Read(b, 0, size);
                                if (r == 0)
                                {
                                    r = def.Read(b, 0, size);
                                }
                                tempStream.Write(b, 0, r);
                                if (r == 0)
                                    break;
                            }
                            def.Close();
                            ms.Close();
                            return tempStream.ToArray();
                        }
                    }
                }
            }
            catch
            {
                // Any failure, for example input that is not valid Deflate data in the decompress
                // branch, is swallowed and reported as a null return.
                if (def != null)
                {
                    def.Close();
                    def = null;
                }
                return null;
            }
            finally
            {
                if (def != null)
                {
                    def.Close();
                    def = null;
                }
            }
        }
    }
}
