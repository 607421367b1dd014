/*
 * Compresses and decompresses byte arrays in memory with raw Deflate or GZip, and writes ZIP
 * archives to disk through SharpZipLib. An archive can hold one file with an optional password, or
 * a whole directory tree. The byte-array methods return their result as a new array, and
 * Compression returns null if any step throws. ZipDirectory normalises the root path and passes
 * the open archive stream to the private recursive zip, which adds every file below the root;
 * ZipDirectory then finishes and closes the archive.
 */
using System;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Globals
{
    public static class ZipHelper
    {
        /// <summary>
        /// 压缩数据
        /// </summary>
        /// <param name="data">待处理数据</param>
        /// <param name="mode">压缩|解压缩</param>
        /// <returns>处理后的数据</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] Compression(byte[] data, CompressionMode mode)
        {
            // Declared outside the try so that both the catch and the finally can close it.
            DeflateStream deflateStream = null;
            try
            {
                if (mode == CompressionMode.Compress)
                {
                    MemoryStream memoryStreamOut = new MemoryStream();
                    // With leaveOpen true, memoryStreamOut stays usable after the deflate stream
                    // is closed.
                    deflateStream = new DeflateStream(memoryStreamOut, mode, true);
                    deflateStream.Write(data, 0, data.Length);
                    // Closing writes the final compressed block, so the array must be taken after
                    // this call or the output would be cut short.
                    deflateStream.Close();
                    return memoryStreamOut.ToArray();
                }
                else
                {
                    // Copies the input into a stream and rewinds it to position 0, so that the
                    // decompressor reads from the first byte.
                    MemoryStream memoryStreamIn = new MemoryStream();
                    memoryStreamIn.Write(data, 0, data.Length);
                    memoryStreamIn.Flush();
                    memoryStreamIn.Position = 0;
                    deflateStream = new DeflateStream(memoryStreamIn, mode, true);
                    MemoryStream memoryStreamOut = new MemoryStream();
                    const int SIZECHUNK = 1024;
                    byte[] buffer = new byte[SIZECHUNK];
                    int numRead = 0;
                    // Each pass appends up to 1024 bytes. For 2500 decompressed bytes the reads
                    // return 1024, 1024, 452 and then 0. A zero read is tried once more, and the
                    // loop ends when that second read also returns 0.
                    do
                    {
                        numRead = deflateStream.Read(buffer, 0, SIZECHUNK);
                        if (numRead == 0)
                        {
                            numRead = deflateStream.Read(buffer, 0, SIZECHUNK);
                        }
                        // On the final pass numRead is 0, so nothing is appended.
                        memoryStreamOut.Write(buffer, 0, numRead);
                    } while (numRead != 0);
                    deflateStream.Close();
                    return memoryStreamOut.ToArray();
                }
            }
            catch
            {
                if(deflateStream != null)
                {
                    deflateStream.Close();
                }
                // Input that is not valid Deflate data ends up here, so callers must check for
                // null.
                return null;
            }
            finally
            {
                if(deflateStream != null)
                {
                    deflateStream.Close();
                }
            }
        }
        /// <summary>
        /// 压缩数据
        /// </summary>
        /// <param name="bytes">待处理数据</param>
        /// <param name="mode">压缩|解压缩</param>
        /// <returns>处理后的数据</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] GZipCompression(byte[] bytes, CompressionMode mode)
        {
            const int SIZECHUNK = 1024;
            if (mode == CompressionMode.Compress)
            {
                using (var ms = new MemoryStream())
                using (var zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, bytes.Length);
                    // Close writes the GZip trailer before the array is taken;
                    // MemoryStream.ToArray still works on a closed stream.
                    zip.Close();
                    return ms.ToArray();
                }
            }
            else
            {
                using (MemoryStream newStream = new MemoryStream())
                using (var ms = new MemoryStream(bytes))
                using (var zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[SIZECHUNK];
                    int numRead;
                    // Reads until the GZip stream reports the end of data. Invalid input throws to
                    // the caller instead of returning null.
                    while ((numRead = zip.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        newStream.Write(buffer, 0, numRead);

                    }
                    zip.Close();
                    return newStream.ToArray();
                }
            }
        }
        /// <summary>
        /// 加密压缩文件
        /// </summary>
        /// <param name="fileToZip">文件路径</param>
        /// <param name="zipedFile">文件名称</param>
        /// <param name="password">加密密码</param>
        /// <returns>加密是否成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ZipFile(string fileToZip, string zipedFile, string password)
        {
            // Only the catch sets this to false. A source path that does not exist returns false
            // before any archive is created.
            bool result = true;
            ZipOutputStream zipStream = null;
            FileStream fs = null;
            ZipEntry ent = null;
            if (File.Exists(fileToZip))
            {
                try
                {
                    fs = File.OpenRead(fileToZip);
                    // The whole source file is held in one buffer sized to its length.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();

                    // File.Create replaces any existing archive at this path.
                    fs = File.Create(zipedFile);
                    zipStream = new ZipOutputStream(fs);

                    // A null or empty password leaves the entry unencrypted.
                    if (!string.IsNullOrEmpty(password)) zipStream.Password = password;

                    // The entry is named by the bare file name, without its folder.
                    ent = new ZipEntry(Path.GetFileName(fileToZip));
                    zipStream.PutNextEntry(ent);
                    // Level 6 on SharpZipLib's scale of 0 to 9.
                    zipStream.SetLevel(6);

                    zipStream.Write(buffer, 0, buffer.Length);
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    // Finish writes the archive's central directory before the stream is closed.
                    // This runs after a failure as well.
                    if(zipStream != null)
                    {
                        zipStream.Finish();
                        zipStream.Close();
                    }
                    if (ent != null)
                    {
                        ent = null;
                    }
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
                // Forces garbage collection before returning.
                GC.Collect();
                GC.Collect(1);

                return result;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 递归压缩文件夹方法
        /// </summary>
        /// <param name="directoryName"></param>
        /// <param name="strZip"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ZipDirectory(String directoryName, String strZip)
        {
            // Appends separators until the path ends with one, so "C:\data" becomes "C:\data\". An
            // empty directoryName throws here.
            while (!directoryName[directoryName.Length - 1].Equals(Path.DirectorySeparatorChar))
            {
                directoryName = directoryName + Path.DirectorySeparatorChar;
            }
            // An existing file at strZip is overwritten.
            ZipOutputStream zo = new ZipOutputStream(File.Create(strZip));
            zo.SetLevel(6);
            // The root is passed twice: once as the folder to walk and once as the base for entry
            // names.
            zip(directoryName, zo, directoryName);
            zo.Finish();

            zo.Close();
            // Always returns true; exceptions pass to the caller.
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void zip(String strFile, ZipOutputStream s, String directoryName)
        {
            // Subfolder paths from GetFileSystemEntries lack a trailing separator, so one is added
            // before listing.
            if (!strFile[strFile.Length - 1].Equals(Path.DirectorySeparatorChar))
            {
                strFile = strFile + Path.DirectorySeparatorChar;
            }
            // One checksum object is reused and reset for each file.
            Crc32 crc = new Crc32();
            string[] fileNames = Directory.GetFileSystemEntries(strFile);
            foreach (string file in fileNames)
            {
                // Subdirectories recurse with the same directoryName, so entry names stay relative
                // to the root.
                if (Directory.Exists(file))
                {
                    zip(file, s, directoryName);
                }
                else
                {
                    using (FileStream fs = File.OpenRead(file))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);

                        // The name is taken from just after the last position of the resource
                        // string within directoryName. If that string is not found, LastIndexOf
                        // gives -1, the start index becomes 0, and the full path is used.
                        ZipEntry entry = new ZipEntry(file.Substring(directoryName.LastIndexOf(Resources.StringTable.HoWxXgoKb(230)) + 1));
                        // The entry is stamped with the current time rather than the file's own
                        // time.
                        entry.DateTime = DateTime.Now;
                        // Size and CRC are set before PutNextEntry so that the entry header
                        // carries them.
                        entry.Size = fs.Length;
                        fs.Close();
                        crc.Reset();
                        crc.Update(buffer);
                        entry.Crc = crc.Value;
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }
    }
}
