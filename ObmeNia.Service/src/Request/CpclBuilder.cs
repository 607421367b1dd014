/*
 * Builds a byte buffer of CPCL label-printer commands, each ended by a 0x0A newline. Chained
 * methods turn drawing calls into command text, encode it as GBK and append the bytes to one
 * shared list; build() then copies that list out as a byte array. A builder starts with the "!"
 * header line from area or one of the static factories, takes any number of drawing commands, and
 * ends with formPrint. Bitmaps are reduced to one bit per pixel by a luminance threshold and
 * packed eight pixels per byte before they are appended after a CG or EG command line.
 */
using Globals;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace ObmeNia.Service.Request
{
    public class CpclBuilder
    {

        /// <summary>
        /// QR error-correction levels written in front of the QR data line; the qrCode overload
        /// without a level uses H.
        /// </summary>
        public const string QR_CODE_ECC_H = "H";
        public const string QR_CODE_ECC_Q = "Q";
        public const string QR_CODE_ECC_M = "M";
        public const string QR_CODE_ECC_L = "L";

        /// <summary>
        /// Command names that also pick the pixel converter in Image; any other name makes Image
        /// append nothing.
        /// </summary>
        public const string CMD_CG = "CG";
        public const string CMD_EG = "EG";

        /// <summary>
        /// Shared terminator appended after every command line, set once by the static constructor.
        /// </summary>
        private static byte[] LINE;
        /// <summary>
        /// Holds every appended byte, boxed, in order; build unboxes them with
        /// ToArray(typeof(byte)).
        /// </summary>
        private ArrayList arryList;

        public static CpclBuilder createA4Size(
            int offset, int qty)
        {
            // A4 preset: calsatro0 dots wide by 2376 dots high, with the page width set to match the
            // area width.
            return createAreaSize(offset, 1680, 2376, 2376, qty).
                pageWidth(1680);
        }

        /// <summary>
        /// Returns a new builder whose first line is already the "!" header.
        /// </summary>
        public static CpclBuilder createAreaSize(
            int offset, int width, int height, int maxHeight, int qty)
        {
            return new CpclBuilder().area(
                offset, width, height, maxHeight, qty
                );
        }

        public CpclBuilder area(int offset, int width, int height, int maxHeight, int qty)
        {
            // Writes the five values space-separated after "!", e.g. area(0, 1680, 2376, 2376, 1)
            // gives "! 0 1680 2376 2376 1".
            return append("! " + offset + " " +
                width + " " + height + " " + maxHeight + " " + qty)
                .line();
        }

        public CpclBuilder pageWidth(int width)
        {
            return append("PAGE-WIDTH " + width).
                line();
        }

        public CpclBuilder density(int density)
        {
            return append("DENSITY " + density).
                line();
        }

        public CpclBuilder text(int font, int fontSize,
            int x, int y, string data)
        {
            return text(0, font, fontSize, x, y, data);
        }

        public CpclBuilder text(int degree, int font, int fontSize,
            int x, int y, string data)
        {
            string rotation;
            // Only 90, 180 and 270 rotate; any other value, including 360 or a negative angle,
            // writes the plain T command.
            switch (degree)
            {
                case 90:
                    rotation = "VT"; break;
                case 180:
                    rotation = "IT"; break;
                case 270:
                    rotation = "BT"; break;
                default:
                    rotation = "T"; break;
            }

            return append(
               rotation + " " +
                font + " " + fontSize + " " + x + " " + y + " " + data
                ).line();
        }

        public CpclBuilder line(Point fromPoint, Point toPoint, int width)
        {
            return line(fromPoint.X, fromPoint.Y, toPoint.X, toPoint.Y, width).line();
        }

        public CpclBuilder line(int x0, int y0,
            int x1, int y1, int width)
        {
            // Coordinates and width are written exactly as given, with no range check.
            return append(
                "LINE " + x0 + " " + y0 + " " + x1 + " " + y1 + " " + width
                ).line();
        }

        public CpclBuilder barCode(int width, int ratio, int height,
            int x, int y, string data)
        {
            // The data is written as is, so a newline inside it would end the command early.
            return append(
                "BARCODE" + " " + width + " " + ratio + " " + height + " " + x + " " + y + " " + data
                ).line();
        }

        public CpclBuilder qrCode(int x, int y, string data)
        {
            return qrCode(QR_CODE_ECC_H, x, y, data);
        }

        public CpclBuilder qrCode(string ecc, int x, int y, string data)
        {
            // Symbol parameters "M 2 U 6" are fixed; only the position, level and data vary. The
            // level and data share one line as "level,data", and ENDQR must follow on its own
            // line.
            return append(
                "BARCODE " + x + " " + y + " " + "QR " + "M 2 U 6"
                ).line().
                append(ecc + "," + data).line().
                append("ENDQR").line();
        }

        public CpclBuilder imageCG(System.Drawing.Bitmap image, int x, int y)
        {
            return Image(CMD_CG, image, x, y);
        }

        public CpclBuilder imageEG(System.Drawing.Bitmap image, int x, int y)
        {
            return Image(CMD_EG, image, x, y);
        }

        public CpclBuilder Image(string cmd, System.Drawing.Bitmap image,
            int x, int y)
        {
            byte[] data;
            // The string == operator compares values, so a CG or EG passed in from elsewhere still
            // matches.
            if (CMD_CG == cmd)
            {
                data = ImageCmdUtils.image2BitmapHex(image);
            }
            else if (CMD_EG == cmd)
            {
                data = ImageCmdUtils.image2BitmapAscii(image);
            }
            else
            {
                return this;
            }

            // The width is given in bytes, so pixels past the last full multiple of eight are
            // dropped: a 100-pixel-wide image gives 12 bytes per row and prints 96 columns. The
            // converters use the same width / 8, so the byte count stays in step with the header.
            return append(cmd + " " +
                image.Width / 8 + " " + image.Height + " " + x + " " + y + " "
                ).append(data).line();
        }

        public CpclBuilder form()
        {
            return append("FORM").line();
        }

        public CpclBuilder print()
        {
            return append("PRINT").line();
        }

        /// <summary>
        /// 打印CPCL命令
        /// </summary>
        /// <returns></returns>
        public CpclBuilder formPrint()
        {
            // Order matters: FORM comes before PRINT, and nothing appended after this is part of
            // the printed label.
            return form().print();
        }

        static CpclBuilder()
        {
            LINE = new byte[] { 0x0A };
        }

        public CpclBuilder()
        {
            arryList = new ArrayList();
        }

        public byte[] build()
        {
            // The list is not cleared, so build can be called again and returns everything
            // appended so far.
            return (byte[])arryList.ToArray(typeof(byte));
        }

        private CpclBuilder line()
        {
            return append(LINE);
        }

        /// <summary>
        /// 拼接GBK字符串
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private CpclBuilder append(string s)
        {
            byte[] bytes;
            try
            {
                // If the GBK encoding cannot be obtained, the catch falls back to
                // Encoding.Default, so non-ASCII text may come out in another encoding.
                bytes = Encoding.GetEncoding("GBK").GetBytes(s);
            }
            catch (Exception e)
            {
                bytes = Encoding.Default.GetBytes(s);
            }
            return append(bytes);
        }

        /// <summary>
        /// 拼接指令byte数组
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private CpclBuilder append(params byte[] bytes)
        {
            try
            {
                arryList.AddRange(bytes);
            }
            catch (IOException e)
            {
            }
            return this;
        }

        /// <summary>
        /// Turns a System.Drawing bitmap into one byte per eight pixels, row by row from the top.
        /// </summary>
        private static class ImageCmdUtils
        {
            /// <summary>
            /// 图片数据格式转换（用Hex数据表示）
            /// </summary>
            /// <param name="image"></param>
            /// <returns></returns>
            public static byte[] image2BitmapHex(object image)
            {
                List<byte> bytes = new List<byte>();
                int width = GetWidth(image);
                int height = GetHeight(image);
                for (int i = 0; i < height; i++)
                {
                    // Each row gives width / 8 bytes, so a 16 x 2 image gives 4 bytes.
                    for (int j = 0; j < width / 8; j++)
                    {
                        int temp = 0;
                        for (int k = 0; k < 8; k++)
                        {
                            // The leftmost pixel goes into the high bit: pixels 1,0,1,1,0,0,0,0
                            // pack to 0xB0 (176).
                            temp |= GetPixel(j * 8 + k, i, image) << (7 - k);
                        }
                        // temp uses only eight bits, so it is at most 255 and Convert.ToByte
                        // cannot overflow.
                        bytes.Add(ToByte(temp));
                    }
                }

                return bytes.ToArray();
            }

            /// <summary>
            /// 图片数据格式转换（Ascii格式）
            /// </summary>
            /// <param name="image"></param>
            /// <returns></returns>
            public static byte[] image2BitmapAscii(object image)
            {
                int width = GetWidth(image);
                int height = GetHeight(image);

                List<byte> bytes = new List<byte>();
                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width / 8; j++)
                    {
                        int temp = 0;
                        for (int k = 0; k < 8; k++)
                        {
                            // Packs 8 pixels per byte, leftmost pixel into the high bit (k=0
                            // shifts by 7), before the value is formatted.
                            temp |= GetPixel(j * 8 + k, i, image) << (7 - k);
                        }
                        // The packed value is formatted with the string fetched by id, then parsed
                        // back with Convert.ToByte, so that formatted text must read as a whole
                        // number from 0 to 255 or the parse throws.
                        bytes.Add(ParseByte(FormatValue(GetString(636032), temp)));
                    }
                }
                return bytes.ToArray();
            }

            /// <summary>
            /// 二色算法： 将 以下 归类为纯白色
            /// hex:FFFFFF  D0D0D0  D2D2D2  D4D4D4  D5D5D5  D8D8D8  D9D9D9 
            /// 剩下 归类为纯黑色
            /// </summary>
            /// <param name="rgb"></param>
            /// <returns></returns>
            private static int rgb2Bin(int rgb)
            {
                // The masks drop the alpha byte from ToArgb, so a fully transparent black pixel
                // still counts as black.
                int r = (rgb & 0xff0000) >> 16;
                int g = (rgb & 0x00ff00) >> 8;
                int b = rgb & 0x0000ff;

                // The weights add up to 128 and + binds tighter than >>, so this is a weighted
                // average in the range 0 to 255. For 0xD0D0D0 it gives 208 * 128 >> 7 = 208, which
                // is white.
                int res = r * 38 + g * 75 + b * 15 >> 7;

                // Any gray at 127 or below, such as 0x7F7F7F, becomes a printed dot; 0x808080 and
                // anything lighter stays blank.
                if (res <= 127)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            internal static object GetString(int id)
            {
                return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
            }

            internal static object FormatValue(object format, object value)
            {
                // Throws InvalidCastException if format is not a string.
                return String.Format((string)format, value);
            }

            internal static byte ParseByte(object text)
            {
                return Convert.ToByte((string)text);
            }

            internal static int GetWidth(object image)
            {
                // image must be a System.Drawing.Image, or the cast throws.
                return ((System.Drawing.Image)image).Width;
            }

            internal static int GetHeight(object image)
            {
                return ((System.Drawing.Image)image).Height;
            }

            internal static byte GetPixel(int x, int y, object image)
            {
                // CPCL prints a dot for a 1 bit, so dark pixels give 1.
                return (byte)rgb2Bin(((System.Drawing.Bitmap)image).GetPixel(x, y).ToArgb());
            }

            internal static byte ToByte(int value)
            {
                return Convert.ToByte(value);
            }
        }
    }
}
