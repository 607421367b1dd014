/*
 * Copies a source file into the application's base directory under a new name, either
 * byte-for-byte in 1024-byte blocks or, for the banner variant with isRar set, by re-encoding the
 * image through GetPicThumbnail. Both copy methods return the destination path through newFile,
 * skip all work when source and destination resolve to the same file, and delete any existing
 * destination first. Errors are mostly rethrown to the caller, and message is cleared on success.
 * CreateFile writes a byte array to any given path.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;

namespace ZaldeRix
{
    /// <summary>
    /// 文件操作辅助类
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 生成略缩文件
        /// </summary>
        /// <param name="fullName">源文件全路径</param>
        /// <param name="newName">新的文件名</param>
        /// <param name="isRar">为true时生成缩略图，否则复制文件</param>
        /// <param name="rate">质量参数越高效果越好</param>
        /// <param name="newFile">生成的文件路径</param>
        ///<param name="message">错误消息</param>
        /// <returns>是否成功</returns>
        public static bool CopyBannerFileToStartPath(string fullName, string newName, bool isRar, int rate, ref string newFile, ref string message)
        {
            FileStream fs = null;
            FileStream fs2 = null;
            try
            {
                FileInfo f = new FileInfo(fullName);
                // The destination is the base directory string with newName appended directly, so
                // newName is taken relative to the application folder.
                newFile = AppDomain.CurrentDomain.BaseDirectory + newName;
                // A case-insensitive comparison of full paths catches a source that already is the
                // destination. Copying it would first delete the very file being read, so success
                // is returned untouched.
                if (string.Equals(Path.GetFullPath(fullName), Path.GetFullPath(newFile), StringComparison.OrdinalIgnoreCase))
                {
                    message = "";
                    return true;
                }
                if (File.Exists(newFile))
                {
                    // The destination stream below uses FileMode.CreateNew, which throws if the
                    // file exists, so an earlier copy must be removed first.
                    File.Delete(newFile);
                }
                if (isRar)
                {
                    // With isRar the thumbnail routine decides the result and no byte copy
                    // happens. Its false return, meaning the save failed, passes straight to the
                    // caller.
                    return GetPicThumbnail(fullName, newFile, rate);
                }
                fs = new FileStream(fullName, FileMode.Open);
                fs2 = new FileStream(newFile, FileMode.CreateNew);
                byte[] buffer;
                // i counts whole 1024-byte blocks, and the loop runs i + 1 passes so a trailing
                // partial block is covered. For example, a 2500-byte file gives i = 2, and the
                // passes copy bytes 0–1023, 1024–2047, then 452 bytes from offset 2048.
                long i = f.Length / 1024;
                for (int j = 0; j <= i; j++)
                {
                    // The last pass is the one whose block end would pass the file length. For a
                    // length that is an exact multiple of 1024, such as 2048, that third pass
                    // copies 0 bytes.
                    if ((j + 1) * 1024 > f.Length)
                    {
                        buffer = new byte[f.Length];
                        fs.Read(buffer, j * 1024, buffer.Length - j * 1024);
                        fs2.Write(buffer, j * 1024, buffer.Length - j * 1024);
                    }
                    else
                    {
                        // Each pass allocates a fresh buffer sized to the end of the current block
                        // and uses only the slot at offset j*1024, so buffer offsets mirror file
                        // positions.
                        buffer = new byte[j * 1024 + 1024];
                        fs.Read(buffer, j * 1024, 1024);
                        fs2.Write(buffer, j * 1024, 1024);
                    }
                }
                fs.Close();
                fs2.Close();
                message = "";
                return true;
            }
            catch (System.Exception exc)
            {
                // Any error, such as a missing source or a locked destination, propagates to the
                // caller.
                throw exc;
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="sFile">源文件路径</param>
        /// <param name="dFile">生成略缩文件的路径</param>
        ///<param name="flag">值越高，图片质量越好</param>
        public static bool GetPicThumbnail(string sFile, string dFile, int flag)
        {
            try
            {
                // Image.FromFile keeps the source file locked until iSource is disposed in the
                // finally block below.
                System.Drawing.Image iSource = System.Drawing.Image.FromFile(sFile);
                ImageFormat tFormat = iSource.RawFormat;

                int sW = 0, sH = 0;
                Size tem_size = new Size(iSource.Width, iSource.Height);
                sW = tem_size.Width;
                // The output keeps the source's exact dimensions, so nothing is scaled down. Only
                // the re-encoding quality changes the size.
                int dWidth = sW;
                sH = tem_size.Height;
                int dHeight = sH;

                Bitmap ob = new Bitmap(dWidth, dHeight);
                Graphics g = Graphics.FromImage(ob);

                // WhiteSmoke fills the canvas and shows through any transparent regions of the
                // source.
                g.Clear(Color.WhiteSmoke);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // Because destination and source sizes are equal, the centring offsets (dWidth -
                // sW) / 2 and (dHeight - sH) / 2 are both 0, and the image is drawn one-to-one at
                // the origin.
                g.DrawImage(iSource, new Rectangle((dWidth - sW) / 2, (dHeight - sH) / 2, sW, sH), 0, 0, iSource.Width, iSource.Height, GraphicsUnit.Pixel);

                g.Dispose();

                // 以下代码为保存图片时，设置压缩质量
                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                // flag becomes the encoder's Quality value. The JPEG encoder reads it on a 0–100
                // scale, where higher means better quality and a larger file.
                qy[0] = flag;//设置压缩的比例1-100
                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eParam;

                try
                {
                    ImageCodecInfo[] arrayICI = ImageCodecInfo.GetImageEncoders();
                    ImageCodecInfo jpegICIinfo = null;
                    for (int x = 0; x < arrayICI.Length; x++)
                    {
                        if (arrayICI[x].FormatDescription.Equals("JPEG"))
                        {
                            jpegICIinfo = arrayICI[x];
                            break;
                        }
                    }
                    // When a JPEG encoder is found, the output is JPEG at the chosen quality
                    // whatever dFile's extension is. Otherwise it is saved in the source's own
                    // format, and flag has no effect.
                    if (jpegICIinfo != null)//设置的压缩
                        ob.Save(dFile, jpegICIinfo, ep);
                    else
                        ob.Save(dFile, tFormat);
                    return true;
                }
                catch
                {
                    // A failure while saving is reported as false rather than thrown, unlike load
                    // failures, which reach the outer catch.
                    return false;
                }
                finally
                {
                    // Disposing here releases the source file lock and the bitmap on both the
                    // success and failure paths of the save.
                    iSource.Dispose();
                    ob.Dispose();
                }
            }
            catch (System.Exception exc)
            {
                // Errors before saving, such as an unreadable or non-image source, are wrapped
                // together with the full original exception text.
                throw new Exception("生成缩略图失败！\r\n" + exc.ToString());
            }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="fullName">文件源路径</param>
        /// <param name="newName">复制且修改后文件名</param>
        /// <param name="newFile">新文件</param>
        ///<param name="message">错误消息</param>
        public static bool CopyFileToStartPath(string fullName, string newName, ref string newFile, ref string message)
        {
            FileStream fs = null;
            FileStream fs2 = null;
            try
            {
                FileInfo f = new FileInfo(fullName);
                // Path.Combine inserts a separator when the base directory lacks one.
                newFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newName);
                // As in the banner variant, a destination that is the source itself would be
                // deleted before being read, so success is returned without copying.
                if (string.Equals(Path.GetFullPath(fullName), Path.GetFullPath(newFile), StringComparison.OrdinalIgnoreCase))
                {
                    message = "";
                    return true;
                }
                if (File.Exists(newFile))
                {
                    File.Delete(newFile);
                }
                fs = new FileStream(fullName, FileMode.Open);
                fs2 = new FileStream(newFile, FileMode.CreateNew);
                byte[] buffer;
                // This is the same block copy: i + 1 passes of up to 1024 bytes, with the last
                // pass sized by the remainder of f.Length.
                long i = f.Length / 1024;
                for (int j = 0; j <= i; j++)
                {
                    if ((j + 1) * 1024 > f.Length)
                    {
                        buffer = new byte[f.Length];
                        fs.Read(buffer, j * 1024, buffer.Length - j * 1024);
                        fs2.Write(buffer, j * 1024, buffer.Length - j * 1024);
                    }
                    else
                    {
                        buffer = new byte[j * 1024 + 1024];
                        fs.Read(buffer, j * 1024, 1024);
                        fs2.Write(buffer, j * 1024, 1024);
                    }
                }
                fs.Close();
                fs2.Close();
                message = "";
                return true;
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <param name="bytes">文件内容</param>
        ///<param name="message">错误消息</param>
        public static bool CreateFile(string file, byte[] bytes, ref string message)
        {
            try
            {
                // FileMode.Create truncates an existing file, so the file ends up holding exactly
                // the given bytes.
                FileStream fs = new FileStream(file, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
                return true;
            }
            catch (System.Exception exc)
            {
                // The method either returns true or throws, and it never sets message.
                throw exc;
            }
        }
    }
}
