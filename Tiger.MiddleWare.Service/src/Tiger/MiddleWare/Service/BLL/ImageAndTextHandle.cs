/*
 * Renders a certificate picture from a JSON template. The static constructor loads the template
 * settings and background once into shared static fields. CreateCertImage turns a
 * separator-delimited parameter string plus optional picture bytes into an ordered list of drawing
 * entries. ImgAddImgText paints the background and then each entry onto a fresh bitmap of the same
 * size. CreateCertImage then encodes the result as JPEG and inserts it into the RealTimeData
 * table, and it returns failures as a W82RetMsg with State false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using Tiger.Utility.DbAccess;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// Every member is static, so all callers share one background and one template setting.
    /// </summary>
    public class ImageAndTextHandle
    {
        /// <summary>
        /// 证书模版底图文件
        /// </summary>
        private static Image SourceImage = null;
        /// <summary>
        /// 底图绘制同步对象
        /// </summary>
        private static readonly object SourceImageLock = new object();
        /// <summary>
        /// 证书配置
        /// </summary>
        private static CertInfo SourceCertSetting = null;

        /// <summary>
        /// 加载底图，加载证书设置
        /// </summary>
        static ImageAndTextHandle()
        {
            // Runs once per AppDomain; if loading fails here, CreateCertImage retries on later
            // calls while the background is still null.
            LoadSetting();
        }

        //加载设置文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadSetting()
        {
            //加载证书底图
            try
            {
                // The configured file name is simply appended to the application base directory.
                string path = AppDomain.CurrentDomain.BaseDirectory + CPSJKConstant.CertConfigFile;//证书配置
                if (File.Exists(path))
                {
                    // If the file does not exist, both static fields stay null and CreateCertImage
                    // reports the missing background.
                    SourceCertSetting = File.ReadAllText(path).JavaJsonToObject<CertInfo>();
                    // The background picture is embedded in the JSON as bytes. It is copied into a
                    // Bitmap that does not depend on the stream, so the stream can be disposed.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(SourceCertSetting.ScouceImage);
                    using (Image loaded = Image.FromStream(ms))
                    {
                        SourceImage = new Bitmap(loaded);
                    }
                    ms.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the setting may be assigned while the background is
                // still null.
                GlobalHelper._Global.WriterErrorLogToDataBase("CreateCertImage", "加载证书底图及配置异常" + ex.Message);//错误日志
            }
        }

        #region 生成证书
        //生成证书方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg CreateCertImage(string parameters, byte[] content)
        {
            int ind = 0;
            try
            {
                var p = parameters;
                // Keeps the sixth field (index 5) in p. For "A|B|C|D|E|F|G", with | standing for
                // the separator, passes 0 to 4 drop A through E, and pass 5 cuts at the next
                // separator, leaving "F"; a separator must therefore follow the sixth field.
                for (int i = 0; i < 6; i++)
                {
                    // Each pass locates the separator and drops it with the field before it; the
                    // sixth pass cuts everything from the next separator onward.
                    int start = p.IndexOf("</b1111111111111b>");
                    if (i == 5)
                    {
                        p = p.Substring(0, start);
                        break;
                    }
                    p = p.Substring(start + "</b1111111111111b>".Length, p.Length - start - "</b1111111111111b>".Length);
                }
                // The retry is needed because LoadSetting swallows its own errors.
                if (SourceImage == null) //尝试重新加载一次
                {
                    LoadSetting();
                    if (SourceImage == null)
                    {
                        return new W82RetMsg { State = false, Msg = @"证书底图无效（CertInfo.json中不能找到底图）" };
                    }
                }
                if (SourceCertSetting == null)
                {
                    return new W82RetMsg { State = false, Msg = @"证书模版配置文件无效（CertInfo.json格式不正确）" };
                }
                var a = new List<CertLocalhost>();

                // Ascending Index order decides which parameter field each text entry receives and
                // also the draw order, so later entries paint over earlier ones.
                foreach (var cert in SourceCertSetting.CertContents.OrderBy(x => x.Index))
                {
                    a.Add(new CertLocalhost
                    {
                        Height = cert.Height,
                        Index = cert.Index,
                        Width = cert.Width,
                        X = cert.X,
                        Y = cert.Y,
                        FontBold = cert.FontBold,
                        FontColor = cert.FontColor,
                        FontName = cert.FontName,
                        FontSize = cert.FontSize,
                        IsImage = cert.IsImage
                    });
                    // Every image entry gets the same content bytes and consumes no parameter
                    // field.
                    if (a.Last().IsImage)
                    {
                        a.Last().Content = content;
                        continue;
                    }
                    // Text entries take fields from the front of the untouched parameters string
                    // in turn. For example, with entries of Index 1 (text), 2 (image) and 3
                    // (text), entry 1 gets "A" and entry 3 gets "B".
                    ind = parameters.IndexOf("</b1111111111111b>");
                    a.Last().Content = parameters.Substring(0, ind);
                    parameters = parameters.Substring(ind + "</b1111111111111b>".Length, parameters.Length - ind - "</b1111111111111b>".Length);
                }
                Image newImage;
                // GDI+ images must not be used from several threads at once, so every access to
                // the shared background goes through this lock.
                lock (SourceImageLock)
                {
                    // Only the size is read here; the background itself is painted later in
                    // ImgAddImgText.
                    newImage = new Bitmap(SourceImage.Width, SourceImage.Height);
                }
                W82RetMsg retmsg = ImgAddImgText(ref newImage, a);
                if (retmsg.State)
                {
                    byte[] rb = null;
                    using (System.IO.MemoryStream m = new System.IO.MemoryStream())
                    {
                        newImage.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);

                        // The stream is rewound and read back in full, so rb holds the complete
                        // JPEG.
                        rb = new byte[m.Length];
                        m.Seek(0, System.IO.SeekOrigin.Begin);
                        m.Read(rb, 0, rb.Length);
                    }
                    newImage.Dispose();

                    try
                    {
                        // Content receives the first entry's content as text, and Parameter
                        // receives the JPEG bytes.
                        string sql = @"insert into RealTimeData (Id,Type,Content,Parameter) values(newid(),@Type,@Content,@Parameter)";
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql,
                                    new SqlParameter("@Type", "CreateCode"),
                                    new SqlParameter("@Content", a.First().Content.ToString()),
                                    new SqlParameter("@Parameter", rb),
                                    new SqlParameter("@Interface", p)//接口
                                    );
                        // On success the message from ImgAddImgText is passed through unchanged.
                        return retmsg;
                    }
                    catch (Exception ex)
                    {
                        return new W82RetMsg { State = false, Msg = @"数据库操作失败（生成证书失败）" + ex.Message };
                    }
                }
                else
                {
                    return retmsg;
                }
            }
            catch (Exception ex)
            {
                // Parsing errors end here; for example, a text entry finding no further separator
                // makes Substring(0, -1) throw.
                return new W82RetMsg { State = false, Msg = ex.Message };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg ImgAddImgText(ref Image newImage, List<CertLocalhost> lsCertLocalhost)
        {
            try
            {
                // The background is drawn at its own size from the top-left corner, so newImage
                // should be at least that large.
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newImage))
                {
                    lock (SourceImageLock)
                    {
                        g.DrawImage(SourceImage, new Rectangle(0, 0, SourceImage.Width, SourceImage.Height));
                    }
                    foreach (var t in lsCertLocalhost)
                    {
                        // Image entries are scaled into their Width by Height box, while text
                        // entries use only X and Y as the top-left point and are not limited to
                        // Width or Height.
                        if (t.IsImage)
                        {
                            // Content must be a byte array here; any other type turns the cast
                            // into null, and the resulting exception is caught below as a failure.
                            System.IO.MemoryStream m = new System.IO.MemoryStream((t.Content as byte[]), 0, (t.Content as byte[]).Count());
                            Image image = Image.FromStream(m);

                            g.DrawImage(image, new Rectangle(t.X, t.Y, t.Width, t.Height));
                            image.Dispose();
                            m.Dispose();
                        }
                        else
                        {
                            // FontColor is a packed 32-bit ARGB value, and FontSize is in points,
                            // the default unit of this Font constructor.
                            g.DrawString(t.Content.ToString(),
                                                new Font(t.FontName, t.FontSize, (t.FontBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular)),
                                                    new SolidBrush(Color.FromArgb(t.FontColor)),
                                                        new PointF(t.X, t.Y));
                        }
                    }
                }
                return new W82RetMsg { State = true, Msg = "图片生成成功" };
            }
            catch (Exception ex)
            {
                // Any drawing error, such as unreadable picture bytes, becomes a failure message
                // here instead of propagating to CreateCertImage.
                return new W82RetMsg { State = false, Msg = "图片生成失败" + ex.Message };
            }
        }
        #endregion
    }
}
