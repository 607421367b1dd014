/*
 * Converts a bitmap into 1-bit-per-pixel bytes, row by row, packing 8 horizontal pixels per byte
 * with the leftmost pixel in the most significant bit. Px2Byte thresholds each pixel's weighted
 * gray level at 128, and both packing methods report the packed size through their ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace ObmeNia.Service.Request
{
    public static class BitmapExtensions
    {
        public static byte[] Draw2PxPoint2(this Bitmap source, ref int width, ref int height)
        {
            List<byte> list = new List<byte>();
            height = source.Height;
            // Width is returned in bytes, so trailing pixels beyond a multiple of 8 are not
            // packed; a 20px-wide image gives 2 bytes per row.
            width = (source.Width / 8);
            string temp = "";
            for (int j = 0; j < source.Height; j++)
            {
                for (int c = 0; c < source.Width / 8; c++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        temp += System.Convert.ToString(Px2Byte(c * 8 + i, j, source));
                    }
                    // Parsing the eight-character "0"/"1" string in base 2 makes the first pixel
                    // bit 7.
                    list.Add(Convert.ToByte(temp, 2));
                    temp = "";
                }
            }
            return list.ToArray();
        }
        public static List<List<byte>> Draw2PxPointToBytes(this Bitmap source, ref int width, ref int height)
        {
            List<List<byte>> builders = new List<List<byte>>();

            height = source.Height;
            width = (source.Width / 8);

            for (int j = 0; j < source.Height; j++)
            {
                var builder = new List<byte>();

                for (int c = 0; c < source.Width / 8; c++)
                {
                    string temp = "";
                    for (int i = 0; i < 8; i++)
                    {
                        temp += System.Convert.ToString(Px2Byte(c * 8 + i, j, source));
                    }

                    // Rows are split into chunks of at most 45 bytes and never share a chunk: an
                    // 800px row gives 100 bytes, chunked 45, 45, 10.
                    if (builder.Count >= 45)
                    {
                        builders.Add(builder);
                        builder = new List<byte>();
                    }


                    builder.Add(Convert.ToByte(temp, 2));
                }

                if (builder.Count > 0)
                    builders.Add(builder);
            }

            return builders;
        }
        public static byte Px2Byte(int x, int y, Bitmap bitmap)
        {
            byte result = 0;
            // Out-of-range coordinates yield 0, the same as a dark pixel.
            if (x < bitmap.Width && y < bitmap.Height)
            {
                Color color = bitmap.GetPixel(x, y);
                if (RGB2Gray(color.R, color.G, color.B) >= 128)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }
        private static int RGB2Gray(int r, int g, int b)
        {
            // Truncates the weighted sum: (200,100,50) gives 124, which counts as dark (0).
            return (int)(0.299 * r + 0.587 * g + 0.114 * b);
        }
    }
}
