/*
 * Renders a label from a list of layout elements onto a white bitmap and returns it, optionally
 * rotated. Callers set the tag size, elements, scale rate, source rows, pen colour, rotation and
 * barcode-text flag through the properties, then call ToImage. ToImage runs initialization, draws
 * each element whose display flag is "1" in list order, disposes the Graphics and rotates the
 * bitmap. Text, barcode and QR elements get their values from the source rows through
 * getMemberValue, and formatString and getAlignmen read the same format string to pad and align
 * text. Positions, sizes and font sizes are parsed from key=value strings and multiplied by rate,
 * and one Pen is shared by the line, rectangle and border drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Globals;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security;

namespace ObmeNia.Service.Tool
{
    /// <summary>
    /// 小票生成器
    /// </summary>
    public class PriceTag2Image
    {
        /// <summary>
        /// Canvas that initialization creates at price_tag_size and that ToImage draws on, rotates
        /// and returns; each ToImage call assigns a new bitmap here.
        /// </summary>
        Bitmap originImg;
        /// <summary>
        /// Copy of the blank white canvas, taken in initialization before any element is drawn.
        /// </summary>
        Bitmap finishImg;
        /// <summary>
        /// Drawing surface over originImg for one rendering pass; ToImage disposes it after the
        /// last element.
        /// </summary>
        Graphics g;
        /// <summary>
        /// Shared pen. draw_color reads and writes its colour, which text brushes also use. Lines
        /// and rectangles set its width from their element, and that width stays on the pen for
        /// later elements.
        /// </summary>
        Pen p = new Pen(Color.Black, 1f);

        /// <summary>
        /// Canvas width and height in pixels. Both must be positive before ToImage, since the
        /// Bitmap constructor rejects zero or negative dimensions. Unlike element positions and
        /// sizes, it is not multiplied by rate.
        /// </summary>
        Size priceTagSize;

        /// <summary>
        /// 小票大小
        /// </summary>
        public Size price_tag_size
        {
            get { return priceTagSize; }
            set { priceTagSize = value; }
        }
        /// <summary>
        /// 构成小票的所有元素集合
        /// </summary>
        List<PriceEle> elements;

        /// <summary>
        /// Elements are drawn in list order, so later ones paint over earlier ones where they
        /// overlap. ToImage rewrites member on some elements in place, and those changes remain in
        /// this list.
        /// </summary>
        public List<PriceEle> elss
        {
            get { return elements; }
            set { elements = value; }
        }
        /// <summary>
        /// 条形码是否显示字符内容
        /// </summary>
        bool showBarcodeText;

        /// <summary>
        /// When true, CreateBarcode lets the writer print the human-readable text under the bars;
        /// when false, only the bars are drawn.
        /// </summary>
        public bool mw_barcode
        {
            get { return showBarcodeText; }
            set { showBarcodeText = value; }
        }
        /// <summary>
        /// 绘图颜色
        /// </summary>
        public Color draw_color
        {
            get { return p.Color; }
            set { p.Color = value; }
        }
        /// <summary>
        /// 小票旋转角度
        /// </summary>
        int printRotate;

        /// <summary>
        /// Rotation in degrees, applied after drawing. Only 90, 180 and 270 have an effect; any
        /// other value leaves the image as drawn. 90 and 270 swap the returned bitmap's width and
        /// height.
        /// </summary>
        public int print_rotate
        {
            get { return printRotate; }
            set { printRotate = value; }
        }
        /// <summary>
        /// 小票生成比例
        /// </summary>
        double rateValue;


        /// <summary>
        /// Scale factor multiplied into parsed positions, sizes and font sizes. AnalysisPoint and
        /// AnalysisSize write 1 back here when it is 0, so a zero rate behaves as 1 from their
        /// first call on.
        /// </summary>
        public double rate
        {
            get { return rateValue; }
            set { rateValue = value; }
        }

        /// <summary>
        /// 小票生成数据集合
        /// </summary>
        Dictionary<string, System.Data.DataRow> sourceData;

        /// <summary>
        /// Source rows keyed by name. A member written as key.column selects a row by key; a bare
        /// column name reads from the first row the dictionary enumerates.
        /// </summary>
        public Dictionary<string, System.Data.DataRow> SourceData
        {
            get { return sourceData; }
            set { sourceData = value; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void initialization()
        {
            // A new bitmap is made on each call, so the tag size can change between renders. It is
            // cleared to white because a new 32-bit Bitmap starts fully transparent, and the round
            // caps give lines rounded ends.
            originImg = new Bitmap(price_tag_size.Width, price_tag_size.Height);

            g = System.Drawing.Graphics.FromImage(this.originImg);
            g.Clear(Color.White);
            p.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            p.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            finishImg = (Bitmap)originImg.Clone();
        }
        /// <summary>
        /// 创建小票图片
        /// </summary>
        /// <returns></returns>
        public Bitmap ToImage()
        {
            try
            {
                initialization();
                // Anti-aliasing is set here, after initialization, because initialization creates
                // a fresh Graphics each time.
                this.g.SmoothingMode = SmoothingMode.AntiAlias;
                // Only elements whose display is the string "1" are drawn. The query is copied to
                // a list before the loop runs.
                foreach (PriceEle pr in (from a in this.elss where a.display == "1" select a).ToList())
                {
                    // The member name is remapped before lookup. Because the assignment changes
                    // the element object itself, the new name stays in elss.
                    if (pr.member == "MEMBER_ALIAS")
                        pr.member = "MEMBER_TARGET";
                    switch (pr.ele_type)
                    {
                        #region 文本/数值框
                        // Types 1, 2 and 7 share the text path. Type 1 clears member, so the
                        // formatted value is empty and only pr.text is drawn. Type 2 draws the
                        // formatted source value followed by pr.text. Type 7 replaces the whole
                        // text with calculateString's result.
                        case 1:
                        case 2:
                        case 7:
                            if (pr.ele_type == 1)
                                pr.member = "";
                            StringAlignment align = getAlignmen(pr.format);
                            String txt = formatString(getMemberValue(pr), pr.format) + pr.text;
                            if (pr.ele_type == 7)
                                txt = calculateString(pr.member, pr.format);

                            // Size and position are parsed before the font, and both replace a
                            // zero rate with 1, so AnalysisFont never scales the font size by
                            // zero.
                            Size size = AnalysisSize(pr.size);
                            Point pos = AnalysisPoint(pr.position);
                            Font f = AnalysisFont(pr.font, pr.font_bold);

                            StringFormat sf = new StringFormat();
                            sf.Alignment = align;
                            // With folding on, the box height grows by one box height for each
                            // whole box width the measured text fills. Example: a 100×20 box with
                            // text measuring 250 wide gives 250/100 = 2 by integer division, so
                            // the height becomes 20 + 2×20 = 60.
                            if (pr.folding == "1")
                            {
                                SizeF sizef = g.MeasureString(txt, f);
                                if (sizef.Width > size.Width)
                                    size.Height += Convert.ToInt32(sizef.Width) / size.Width * size.Height;
                            }
                            // With no size string, the text is drawn from the point without a
                            // layout box. With one, DrawString wraps the text inside the rectangle
                            // and clips what does not fit.
                            if (string.IsNullOrEmpty(pr.size))
                                g.DrawString(txt, f, new SolidBrush(this.draw_color), pos, sf);
                            else
                                g.DrawString(txt, f, new SolidBrush(this.draw_color), new RectangleF(pos, size), sf);

                            // The border uses the parsed size, which is 10×10 when the element has
                            // no size string and includes any folding growth. The width is reset
                            // to 1 because an earlier line or rectangle may have left the shared
                            // pen wider.
                            if (pr.font_border == "1")
                            {
                                p.Width = 1f;
                                g.DrawRectangle(p, new Rectangle(pos, size));
                            }
                            break;
                        #endregion
                        //条形码
                        case 3:
                            // The bound value and pr.text are joined; if both are empty nothing is
                            // drawn. The barcode image is drawn with its top-left corner at the
                            // parsed position, and its pixel size comes from the parsed size.
                            Size size2 = AnalysisSize(pr.size);
                            string txt2 = getMemberValue(pr).ToString() + pr.text;

                            if (!string.IsNullOrEmpty(txt2))
                            {
                                Image _bar2 = CreateBarcode(txt2, size2.Width, size2.Height, BaFormat(pr.barcode_format, txt2.Length));
                                g.DrawImage(_bar2, AnalysisPoint(pr.position));
                            }

                            break;
                        //二维码
                        case 4:
                            // Uses the same joining and empty check as the barcode. The parsed
                            // width and height go to the QR encoder as the image size.
                            Size size1 = AnalysisSize(pr.size);
                            String txt1 = getMemberValue(pr).ToString() + pr.text;

                            if (!string.IsNullOrEmpty(txt1))
                            {
                                Bitmap _qr1 = CreateQRcode(txt1, size1.Width, size1.Height);
                                g.DrawImage(_qr1, AnalysisPoint(pr.position));
                            }

                            break;
                        //图片
                        case 5:
                            // pr.text holds the picture as a Base64 string, decoded by the helper.
                            // The picture is placed at the parsed position; neither a size string
                            // nor rate is applied to it.
                            Image img3 = Globals.TigerConver.Base64StringToImage(pr.text);
                            g.DrawImage(img3, AnalysisPoint(pr.position));

                            break;
                        //直线
                        case 6:
                            // Sets the pen width from linewidth, and that width stays on the pen
                            // for later elements. position is the start point and position2 the
                            // end point, each scaled by rate.
                            p.Width = pr.linewidth;
                            g.DrawLine(p, AnalysisPoint(pr.position), AnalysisPoint(pr.position2));
                            break;
                        //矩形
                        case 8:
                            p.Width = pr.linewidth;
                            // Draws the outline from position and size; a missing size string
                            // draws a 10×10 box.
                            g.DrawRectangle(p, new Rectangle(AnalysisPoint(pr.position), AnalysisSize(pr.size)));
                            break;
                        default:
                            break;
                    }
                }
                // The Graphics is released first, then RotateFlip turns the bitmap itself, and
                // that same bitmap object is returned.
                this.g.Dispose();
                if (this.print_rotate == 90)
                    this.originImg.RotateFlip(RotateFlipType.Rotate90FlipNone);
                if (this.print_rotate == 180)
                    this.originImg.RotateFlip(RotateFlipType.Rotate180FlipNone);
                if (this.print_rotate == 270)
                    this.originImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
                return this.originImg;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 画布清空
        /// </summary>
        public void Clear()
        {
            this.g.Clear(Color.White);
        }
        /// <summary>
        /// 解析字体
        /// </summary>
        /// <param name="_s"></param>
        /// <param name="font_bold"></param>
        /// <returns></returns>
        private Font AnalysisFont(string _s, string font_bold)
        {
            // The font string is comma-separated key=value pairs, and keys match by substring.
            // Example: "font_name=F,font_size=10" at rate 1.5 gives font F at 15 points. A missing
            // size stays 9 and is not scaled. Italic, underline and bold switch on for any value
            // other than "0", and font_bold "1" forces bold even when the string says 0.
            if (string.IsNullOrEmpty(_s))
                _s = "DEFAULT_FONT";
            string font_name = "";
            bool isBold = false, isItalic = false, isLine = false;
            float fsize = 9;
            _s = _s.Replace("FONT_TOKEN_1", "");
            _s = _s.Replace("FONT_TOKEN_2", "");
            _s = _s.Replace("FONT_TOKEN_3", "");
            string[] _s2 = _s.Split(',');
            for (int i = 0; i < _s2.Length; i++)
            {
                string[] _s1 = _s2[i].Split('=');
                if (_s1[0].Contains("font_name"))
                    font_name = _s1[1];
                if (_s1[0].Contains("font_size"))
                    fsize = (float)Convert.ToDecimal(Convert.ToDouble(_s1[1]) * this.rate);
                if (_s1[0].Contains("font_italic"))
                    isItalic = _s1[1] != "0";
                if (_s1[0].Contains("font_line"))
                    isLine = _s1[1] != "0";
                if (_s1[0].Contains("font_bold"))
                    isBold = _s1[1] != "0";
            }
            if (font_bold == "1")
                isBold = true;
            FontStyle fStyle = FontStyle.Regular;
            if (isBold)
                fStyle |= FontStyle.Bold;
            if (isItalic)
                fStyle |= FontStyle.Italic;
            if (isLine)
                fStyle |= FontStyle.Underline;
            return new Font(font_name, fsize, fStyle);
        }
        /// <summary>
        /// 解析坐标
        /// </summary>
        /// <param name="_s"></param>
        /// <returns></returns>
        private Point AnalysisPoint(string _s)
        {
            // Keys are trimmed and lowercased, then compared exactly with x and y. Fragments
            // without a matching key, such as leftovers from the removals, are skipped, and a
            // missing key leaves that coordinate 0. Example: "x=10, y=20.5" at rate 2 gives (20,
            // 41). Convert.ToInt32 rounds halves to even, so x=1.25 at rate 2 gives 2.
            Point pos = new Point();
            if (this.rate == 0)
                this.rate = 1;
            if (string.IsNullOrEmpty(_s))
                return new Point(0, 0);
            _s = _s.Replace("Top,Left", "");
            _s = _s.Replace("POSITION_TOKEN", "");
            string[] _s2 = _s.Split(',');
            for (int i = 0; i < _s2.Length; i++)
            {
                string[] _s1 = _s2[i].Split('=');
                if (_s1[0].Trim().ToLower() == "x")
                    pos.X = Convert.ToInt32(Convert.ToDouble(_s1[1]) * this.rate);
                if (_s1[0].Trim().ToLower() == "y")
                    pos.Y = Convert.ToInt32(Convert.ToDouble(_s1[1]) * this.rate);
            }
            return pos;
        }
        /// <summary>
        /// 解析大小
        /// </summary>
        /// <param name="_s"></param>
        /// <returns></returns>
        private Size AnalysisSize(string _s)
        {
            // Parses like AnalysisPoint with width and height keys. An empty string gives 10×10
            // without scaling, while a string lacking one key leaves that dimension 0. Example:
            // "width=100,height=20" at rate 1.5 gives 150×30.
            Size size = new Size();
            if (this.rate == 0)
                this.rate = 1;
            if (string.IsNullOrEmpty(_s))
                return new Size(10, 10);
            _s = _s.Replace("Top,Left", "");
            _s = _s.Replace("POSITION_TOKEN", "");
            string[] _s2 = _s.Split(',');
            for (int i = 0; i < _s2.Length; i++)
            {
                string[] _s1 = _s2[i].Split('=');
                if (_s1[0].Trim().ToLower() == "width")
                    size.Width = Convert.ToInt32(Convert.ToDouble(_s1[1]) * this.rate);
                if (_s1[0].Trim().ToLower() == "height")
                    size.Height = Convert.ToInt32(Convert.ToDouble(_s1[1]) * this.rate);
            }
            return size;
        }
        /// <summary>
        /// 获取文本框/数值框图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private Bitmap GetStringImage(PriceEle p)
        {
            //判断对齐方向
            StringAlignment al = getAlignmen(p.format);
            // Builds the same text as the type-2 path in ToImage. A WinForms Label with the parsed
            // font, colour, size and alignment draws it on white, and DrawToBitmap copies the
            // label's pixels into a bitmap of the label's size.
            string val = formatString(getMemberValue(p), p.format) + p.text;
            Label l = new Label();
            l.Text = val;
            if (al == StringAlignment.Center)//居中
                l.TextAlign = ContentAlignment.TopCenter;
            else if (al == StringAlignment.Far)//右对齐
                l.TextAlign = ContentAlignment.TopRight;
            else if (al == StringAlignment.Near)//左对齐
                l.TextAlign = ContentAlignment.TopLeft;
            l.Font = AnalysisFont(p.font, p.font_bold);
            l.ForeColor = this.draw_color;
            l.Size = AnalysisSize(p.size);
            l.BackColor = Color.White;
            Bitmap bitmap = new Bitmap(l.Width, l.Height);
            l.DrawToBitmap(bitmap, new Rectangle(0, 0, l.Width, l.Height));
            return bitmap;
        }
        /// <summary>
        /// 获取元素的值
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private object getMemberValue(PriceEle p)
        {
            // member may list alternatives separated by '|'. Each is looked up, and the first
            // whose value prints non-empty is returned. Example: "a.price|b.price" returns b's
            // price when a has no such row, column or value. If all alternatives are empty, the
            // result is "".
            if (string.IsNullOrEmpty(p.member))
                return "";
            if (this.SourceData == null)
                return "";
            if (this.SourceData.Count == 0)
                return "";
            List<object> obj = new List<object>();
            string[] member = p.member.Split(new char[] { '|' });
            foreach (string s in member)
            {
                obj.Add(getMemberValue(s));
            }
            foreach (object o in obj)
            {
                if (!string.IsNullOrEmpty(o.ToString()))
                {
                    return o;
                }
            }
            return "";
        }
        /// <summary>
        /// 查询数据源绑定字段值
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        private object getMemberValue(string member)
        {
            // With a dot, the text before the first dot is the dictionary key and the text after
            // it is the column; any further dot parts are ignored. Without a dot, the first
            // enumerated row is used, which Count > 0 makes present. A missing key, missing column
            // or DBNull gives "".
            System.Data.DataRow dr = null;
            if (string.IsNullOrEmpty(member))
                return "";
            if (this.SourceData == null)
                return "";
            if (this.SourceData.Count == 0)
                return "";
            String col = member;
            if (member.Contains("."))
            {
                string co = member.Split(new char[] { '.' })[0];
                col = member.Split(new char[] { '.' })[1];
                if (this.SourceData.ContainsKey(co))
                    dr = this.SourceData[co];
            }
            else
            {
                dr = this.SourceData.Values.First();
            }
            if (dr == null)
                return "";
            if (dr.Table.Columns.IndexOf(col) < 0)
            {
                return "";
            }
            if (dr[col] == DBNull.Value)
                return "";
            return dr[col];
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private string formatString(object value, string format)
        {
            // The format's first two characters pick a branch. A non-empty value with a format
            // matching none of the branches returns "". Each branch's text is then left-padded
            // with spaces to the absolute value of length.
            int length = 0;
            string val = "";
            string regex = @"0+";
            string regex2 = @"\\0";
            string regex3 = @"1+";
            double size = 0;

            if (string.IsNullOrEmpty(format))
            {
                return value.ToString();
            }
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return "";
            }
            if (format.Substring(0, 2) == "0.")
            {
                // length is the first run of zeros read as a number. Without a literal
                // backslash-zero in the format, the number is truncated toward zero before
                // string.Format; for example, 12.7 becomes 12 and -12.7 becomes -12.
                length = Convert.ToInt32(Regex.Match(format, regex).Value);
                size = Convert.ToDouble(value);
                if (Regex.Matches(format, regex2).Count == 0)
                    size = (int)size;
                val = string.Format(format, size);
            }
            else if (format.Substring(0, 2) == @"\-")
            {
                //小数部分
                size = Convert.ToDouble(value);
                // This branch keeps only the fractional part, shifted left by the digit count.
                // Example: 12.34 with two digits gives 0.34 -> 34, so the result is ".34"; the
                // digits are rounded once, after the shift.
                size -= (int)Convert.ToDouble(value);
                // max counts the backslash-zero markers in the format and sets how many fraction
                // digits are kept. PadRight fills the digits out to max with '0'. length becomes
                // the zero run's value plus one.
                int max = Regex.Matches(format, regex2).Count;
                for (int i = 1; i <= max; i++)
                {
                    size = size * 10;
                }
                size = Convert.ToInt32(size);
                length = Convert.ToInt32(Regex.Match(format, regex).Value);
                val = "." + size.ToString().PadRight(max, '0');
                length = Math.Abs(length) + 1;
            }
            else if (format.Substring(0, 2) == @"\+")
            {
                // length is the first run of 1s read as a number, and the value is printed
                // unchanged before padding. Example: "\+11" pads the value to 11 characters.
                length = Convert.ToInt32(Regex.Match(format, regex3).Value);
                val = value.ToString();
            }

            return val.PadLeft(Math.Abs(length));
        }
        /// <summary>
        /// 获取字符串对齐方式
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private StringAlignment getAlignmen(string format)
        {
            // Reads the length from the same format rules as formatString: positive means Far
            // (right), zero means Center and negative means Near. Null, empty or one-character
            // formats are centered. Example: "\+11" gives 11 and aligns right; "0.00" matches "0"
            // first, which reads as 0 and centers.
            StringAlignment center2 = StringAlignment.Near;
            int length = 0;
            string regex = @"0+";
            string regex2 = @"1+";
            if (string.IsNullOrEmpty(format) || format.Length < 2)
                return StringAlignment.Center;
            if (format.Substring(0, 2) == "0.")
            {
                length = Convert.ToInt32(Regex.Match(format, regex).Value);
            }
            else if (format.Substring(0, 2) == @"\-")
            {
                length = Convert.ToInt32(Regex.Match(format, regex).Value);
            }
            else if (format.Substring(0, 2) == @"\+")
            {
                length = Convert.ToInt32(Regex.Match(format, regex2).Value);
            }
            //右对齐
            if (length > 0)
                center2 = System.Drawing.StringAlignment.Far;
            //居中
            else if (length == 0)
                center2 = System.Drawing.StringAlignment.Center;
            //左对齐
            else
                center2 = System.Drawing.StringAlignment.Near;
            return center2;
        }
        /// <summary>
        /// 计算字符串
        /// </summary>
        /// <param name="member"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private string calculateString(string member, string format)
        {
            // Only the member currTime produces text: the current local time, formatted with the
            // element's format through DateTime.ToString, where an empty format uses the general
            // "G" pattern. Any other member gives "", so nothing is drawn.
            if (member == "currTime")
                return System.DateTime.Now.ToString(format);

            return "";
        }
        /// <summary>
        /// 创建QR码
        /// </summary>
        /// <param name="text"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private Bitmap CreateQRcode(string text, int width, int height)
        {
            // ZXing encodes the text as UTF-8 with no ECI marker, at the given pixel width and
            // height, with a one-module quiet zone, and returns the rendered bitmap.
            var encoder = new ZXing.BarcodeWriter();
            encoder.Format = ZXing.BarcodeFormat.QR_CODE;
            var options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                DisableECI = true,
                CharacterSet = "UTF-8",
                Width = width,
                Height = height,
                Margin = 1
            };
            encoder.Options = options;
            return encoder.Write(text);
        }

        /// <summary>
        /// 创建条形码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="barformat"></param>
        /// <returns></returns>
        private System.Drawing.Image CreateBarcode(string code, int width, int height, BarcodeLib.TYPE barformat)
        {
            // The symbology depends on text length alone: exactly 13 characters selects EAN-13 and
            // anything else Code 128. Because ToImage appends pr.text, a 13-digit value with a
            // one-character suffix is encoded as Code 128. PureBarcode is the inverse of
            // mw_barcode, and Margin sets the quiet zone.
            var encoder = new ZXing.BarcodeWriter();
            encoder.Format = code.Length == 13 ? ZXing.BarcodeFormat.EAN_13 : ZXing.BarcodeFormat.CODE_128;
            var options = new ZXing.Common.EncodingOptions
            {
                Width = width,
                Height = height,
                Margin = 10,
                PureBarcode = !mw_barcode
            };
            encoder.Options = options;
            return encoder.Write(code);
        }
        /// <summary>
        /// 条码类型
        /// </summary>
        /// <param name="format"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private BarcodeLib.TYPE BaFormat(string format, int len)
        {
            // Maps a format name to a BarcodeLib type by exact, case-sensitive comparison. Unknown
            // or null names fall back to USD8.
            if (format == "2OF5")
            {
                return BarcodeLib.TYPE.Standard2of5_Mod10;
            }
            if (format == "BARCODE_FORMAT_1")
            {
                return BarcodeLib.TYPE.USD8;
            }
            if (format == "BARCODE_FORMAT_2")
            {
                return BarcodeLib.TYPE.EAN13;
            }
            if (format == "EAN8")
            {
                return BarcodeLib.TYPE.EAN8;
            }
            if (format == "UPCA")
            {
                return BarcodeLib.TYPE.UPCA;
            }
            if (format == "BARCODE_FORMAT_3")
            {
                return BarcodeLib.TYPE.UPCE;
            }
            return BarcodeLib.TYPE.USD8;
        }

    }
}
