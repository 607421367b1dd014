/*
 * Loads a stored image for a request and turns it into printer data, returned as JSON. Execute
 * calls GetImg, which resolves a folder from serial_no, key and oper_id under a base print-image
 * directory and opens one file as a Bitmap. It then calls PrintPic, which either returns a single
 * address string (printer modes "0", "1", "2", "4") or rasterizes the image into ESC/POS bit-image
 * bands. The other converters build ESC, TSPL or CPCL streams as base64 and share the same 24-dot
 * band packing or external builders. GetImg fills filename when it is empty, and PrintPic and
 * PrintPic2 then read it, so GetImg must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObmeNia.Service.InterFace;
using System.Drawing;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using ObmeNia.Service.Utility;
using Globals.Result;

namespace ObmeNia.Service.Request
{
    public class print_image_request : base_request, IRequest
    {
        /// <summary>
        /// Result payload: commands carries comma-separated decimal byte strings or a single
        /// address string, and base64 carries a raw byte stream encoded as base64; which one is
        /// filled depends on the converter used.
        /// </summary>
        public class image_command
        {
            public int image_width { get; set; }
            public int image_height { get; set; }
            public List<string> commands { get; set; }
            public string base64 { get; set; }
        }

        public class image_command_byte
        {
            public int image_width { get; set; }
            public int image_height { get; set; }
            public byte[] commands { get; set; }
        }

        /// <summary>
        /// key names the subfolder under the print-image directory that GetImg searches; filename
        /// and printer_mode are read after GetImg, which may overwrite filename.
        /// </summary>
        public string key { get; set; }
        public string branch_no { get; set; }
        public string filename { get; set; }
        public string printer_mode { get; set; }

        /// <summary>
        /// Any exception from loading or converting, including the not-found cases in GetImg, is
        /// turned into a failed TigerResult&lt;string&gt; carrying the message, so callers always
        /// receive JSON.
        /// </summary>
        public string Execute()
        {
            try
            {
                //判断目录下是否有文件
                Bitmap bmp = GetImg();
                var result = PrintPic(bmp);
                bmp.Dispose();
                return JsonConvert.SerializeObject(new TigerResult<print_image_request.image_command>(result));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new TigerResult<string>(false, ex.Message));                
            }
        }

        public Bitmap GetImg()
        {
            // An empty oper_id is rewritten on the request itself to "dinner", which then means
            // "no extra subfolder" below.
            if (string.IsNullOrEmpty(oper_id))
            {
                oper_id = "dinner";
            }
            string basePath = Utility.Utility.getCurrentPath(serial_no, "PrintImg");
            string path = basePath + "\\" + key;
            if (oper_id != "dinner")
            {
                path = path + "\\" + oper_id;
            }
            // Both checks are needed: the containment test rejects a key or oper_id whose full
            // path leaves basePath (for example through ".."), and the existence test covers a
            // missing folder.
            if (!IsInsideFolder(basePath, path) || !Directory.Exists(path))
            {
                throw new Exception("没有找到打印文件");
            }
            if (string.IsNullOrEmpty(filename))
            {
                // With no filename given, the first file (in GetFiles order) whose name ends in
                // one of the listed extensions is taken. If the folder has files but none match,
                // filename stays empty, filepath becomes the folder itself, and the File.Exists
                // check below throws.
                string[] temp = Directory.GetFiles(path);
                foreach (var f in temp)
                {
                    if (f.EndsWith(".ZDSfile") || f.EndsWith(".TXTfile") || f.EndsWith(".ZPLfile")
                        || f.EndsWith(".BTWfile") || f.EndsWith(".BMPfile"))
                    {
                        filename = f.Substring(f.LastIndexOf("\\") + 1);
                        break;
                    }
                }
                if (temp.Length == 0)
                {
                    throw new Exception("没有找到打印文件");
                }
            }
            // filename may come from the caller, so the full file path is checked for containment
            // again before it is opened.
            string filepath = path + "\\" + filename;
            if(IsInsideFolder(basePath, filepath) && File.Exists(filepath))      
            {     
                return new Bitmap(filepath);
            }
            else
            {
                throw new Exception("没有找到打印文件");
            }
        }

        /// <summary>
        /// Both paths are made absolute, and a separator is appended to the base so that a sibling
        /// such as "PrintImg2" does not pass as being inside "PrintImg". The comparison ignores
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string target)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(target);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public image_command PrintPic2(Bitmap bmp)
        {
            List<string> commands = new List<string>();
            //图片转文字
            string t;
            // These modes get no raster data, only one address string built from serial_no and
            // filename; the image size is still reported.
            if (printer_mode == "0" || printer_mode == "1" || printer_mode == "2" || printer_mode == "4")
            {
                t = string.Format("http://print.example:8004/{0}/{1}", serial_no, filename);
                commands.Add(t);
                image_command cmd2 = new image_command();
                cmd2.image_width = bmp.Width;
                cmd2.image_height = bmp.Height;
                cmd2.commands = commands;
                return cmd2;
            }

            string init = "\u001B\u0033\u0000";
            byte[] data = new byte[init.Length];
            for (int i = 0; i < init.Length; i++)
            {
                data[i] = (byte)init[i];
            }
            data[0] = 0;
            data[1] = 0;
            data[2] = 0;

            byte[] bt = { 0X1B, 0X2A, 0X00, 0X00, 0X00 };
            // ESC * with mode 33 (0x21) is the 24-dot double-density bit image; bytes 3 and 4 are
            // the width low and high, e.g. width 600 gives 88 and 2.
            bt[2] = 0X21;
            bt[3] = (byte)(bmp.Width % 256);
            bt[4] = (byte)(bmp.Width / 256);
            // Height/24 + 1 bands are built, so a height of 48 yields three bands, the last having
            // every pixel skipped by the height guard and sending only zero bytes.
            for (int j = 0; j < bmp.Height / 24 + 1; j++)
            {
                System.Collections.Generic.List<byte> commandbyte = new List<byte>();
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        if ((j * 24 + k) < bmp.Height)
                        {
                            Color value = bmp.GetPixel(i, j * 24 + k);
                            if (value.R == 0)
                            {
                                // Pixel k of the 24-dot column goes to byte k/8, bit 7 - k%8; e.g.
                                // k = 10 sets 0x20 in data[1]. Here a pixel is dark only when its
                                // red channel is exactly 0.
                                data[k / 8] += (byte)(0X80 >> (k % 8));
                            }
                        }
                    }
                    commandbyte.Add(data[0]);
                    commandbyte.Add(data[1]);
                    commandbyte.Add(data[2]);
                    data[0] = 0;
                    data[1] = 0;
                    data[2] = 0;
                }
                commands.Add(bytes2string(bt) + "," + bytes2string(commandbyte.ToArray()));
            }

            t = Convert.ToBase64String(data);
            t = t.Replace(@"\\", @"\");
            image_command cmd = new image_command();
            cmd.image_width = bmp.Width;
            cmd.image_height = bmp.Height;
            cmd.commands = commands;
            cmd.base64 = t;
            return cmd;
        }

        private byte[] ConverByteByString(string data)
        {
            return System.Text.Encoding.GetEncoding("GB2312").GetBytes(data);
        }

        /// <summary>
        /// Unlike PrintPic2, this emits the ESC @ initialize and ESC 3 0 line-spacing commands
        /// first, and it judges darkness by grayscale through px2Byte.
        /// </summary>
        public image_command PrintPic(Bitmap bmp)
        {
            List<string> commands = new List<string>();
            //图片转文字
            string t;            

            if (printer_mode == "0" || printer_mode == "1" || printer_mode == "2" || printer_mode == "4")
            {
                t = string.Format("http://print.example:8004/{0}/{1}", serial_no, filename);
                commands.Add(t);
                image_command cmd2 = new image_command();
                cmd2.image_width = bmp.Width;
                cmd2.image_height = bmp.Height;
                cmd2.commands = commands;
                return cmd2;
            }

            commands.Add(bytes2string(new byte[] { 0X1B, 0X40 }));
            byte[] data = new byte[] { 0X1B, 0X33, 0X00 };
            commands.Add(bytes2string(data));
            // The ESC 3 0 bytes were already copied into a string, so the same array is cleared
            // and reused as the three-byte column buffer.
            data[0] = 0;
            data[1] = 0;
            data[2] = 0;

            byte[] bt = new byte[] { 0X1B, 0X2A, 0X00, 0X00, 0X00 };
            bt[2] = 0X21;
            bt[3] = (byte)(bmp.Width % 256);
            bt[4] = (byte)(bmp.Width / 256);

            for (int i = 0; i < bmp.Height / 24 + 1; i++)
            {
                System.Collections.Generic.List<byte> commandbyte = new List<byte>();
                // For each column, 24 vertical pixels of the band are packed into three bytes, and
                // the buffer is cleared after each column so bits never carry into the next.
                for (int j = 0; j < bmp.Width; j++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        if ((i * 24 + k) < bmp.Height)
                        {
                            if (px2Byte(j, i * 24 + k, bmp) == 1)
                            {
                                data[k / 8] += (byte)(0X80 >> (k % 8));
                            }
                        }
                    }
                    commandbyte.Add(data[0]);
                    commandbyte.Add(data[1]);
                    commandbyte.Add(data[2]);
                    data[0] = 0;
                    data[1] = 0;
                    data[2] = 0;
                }
                // A line feed ends each band; with spacing set to 0 above, consecutive bands print
                // without gaps.
                commandbyte.Add(0X0A);
                // Each band becomes one string: the five header bytes and then 3 × width data
                // bytes, all as decimals, e.g. "27,42,33,88,2,0,0,0,...".
                commands.Add(bytes2string(bt) + "," + bytes2string(commandbyte.ToArray()));
            }
            // Trailing feeds and a second ESC @ follow the image, so the printer is reset after
            // printing.
            commands.Add(bytes2string(ConverByteByString("\n")));
            commands.Add(bytes2string(new byte[] { 0X1B, 0X40 }));
            commands.Add(bytes2string(ConverByteByString("\n")));
            commands.Add(bytes2string(new byte[] { 0X0A }));

            image_command cmd = new image_command();
            cmd.image_width = bmp.Width;
            cmd.image_height = bmp.Height;
            cmd.commands = commands;
            return cmd;
        }

        /// <summary>
        /// Builds the same ESC 3 0 / ESC * 33 stream as one contiguous byte sequence instead of
        /// per-band strings, using the red-channel test, and returns it only as base64 with an
        /// empty command list.
        /// </summary>
        public image_command ESCPrintPic(Bitmap bitmap)
        {
            ArrayList list = new ArrayList();
            //图片转文字
            string t;

            string init = "\u001B\u0033\u0000";
            byte[] data = new byte[init.Length];
            for (int i = 0; i < init.Length; i++)
            {
                data[i] = (byte)init[i];
            }
            list.AddRange(data);
            data[0] = 0;
            data[1] = 0;
            data[2] = 0;

            byte[] command = { 0X1B, 0X2A, 0X00, 0X00, 0X00 };
            command[2] = 0X21;
            command[3] = (byte)(bitmap.Width % 256);
            command[4] = (byte)(bitmap.Width / 256);
            for (int i = 0; i < bitmap.Height / 24 + 1; i++)
            {
                list.AddRange(command);
                for (int j = 0; j < bitmap.Width; j++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        if ((i * 24 + k) < bitmap.Height)
                        {
                            var pixel = bitmap.GetPixel(j, i * 24 + k);
                            if (pixel.R == 0)
                            {
                                data[k / 8] += (byte)(0X80 >> (k % 8));
                            }
                        }
                    }
                    list.AddRange(data);
                    data[0] = 0;
                    data[1] = 0;
                    data[2] = 0;
                }
                byte[] lineFeed = new byte[] { 0X0A };
                list.AddRange(lineFeed);
            }
            list.AddRange(ConverByteByString("\n"));
            // The ArrayList holds only boxed bytes, so ToArray(typeof(byte)) can produce a byte[]
            // for encoding.
            t = Convert.ToBase64String((byte[])list.ToArray(typeof(byte)));
            t = t.Replace(@"\\", @"\");
            image_command cmd = new image_command();
            cmd.image_width = bitmap.Width;
            cmd.image_height = bitmap.Height;
            cmd.commands = new List<string>();
            cmd.base64 = t;
            return cmd;
        }

        public image_command TSPLPrintPic(Bitmap bitmap, string tag_name)
        {
            // The label size in millimetres comes from a lookup by serial_no and tag_name and goes
            // into the TSPL SIZE line.
            SizeMap size = PrintTemplateSizeMap.GetSizeMap(serial_no, tag_name);
            List<string> commands = new List<string>();
            ArrayList list = new ArrayList();
            //图片转文字
            string t;

            int intOffsetY = 0;
            int intOffsetX = 0;
            // This call must come before the PUTBMP line is built, because it returns the bitmap
            // bytes and also sets the X and Y offsets through the ref arguments.
            byte[] bitmapCMD = BitmapExtensions.Draw2PxPoint2(bitmap, ref intOffsetX, ref intOffsetY);
            byte[] bs = ConverByteByString(string.Format("SIZE {0} mm, {1} mm\n", size.Width, size.Height));
            list.AddRange(bs);
            byte[] bs3 = ConverByteByString("GAP 2 mm, 0 mm\n");
            list.AddRange(bs3);
            byte[] bs4 = ConverByteByString("CLS\n");
            list.AddRange(bs4);
            // The TSPL stream runs in this order: SIZE, GAP, CLS, PUTBMP with offsets, the bitmap
            // bytes, then PRINT 1,1, each command line ending in a newline.
            byte[] bs2 = ConverByteByString("PUTBMP " + intOffsetX + "," + intOffsetY + ",\"temp.bmp\"\n");
            list.AddRange(bs2);
            list.AddRange(bitmapCMD);
            byte[] bs5 = ConverByteByString("PRINT 1,1\n");
            list.AddRange(bs5);

            t = Convert.ToBase64String((byte[])list.ToArray(typeof(byte)));
            t = t.Replace(@"\\", @"\");

            image_command cmd = new image_command();
            cmd.image_width = bitmap.Width;
            cmd.image_height = bitmap.Height;
            cmd.commands = commands;
            cmd.base64 = t;
            return cmd;
        }

        public image_command CPCLPrintPic(Bitmap bitmap)
        {
            // The builder places the image at origin 0,0, appends the form-print step, and its
            // byte output is returned only as base64.
            string t = Convert.ToBase64String(new CpclBuilder().imageCG(bitmap, 0, 0).formPrint().build());
            t = t.Replace(@"\\", @"\");
            image_command cmd = new image_command();
            cmd.image_width = bitmap.Width;
            cmd.image_height = bitmap.Height;
            cmd.commands = new List<string>();
            cmd.base64 = t;
            return cmd;
        }

        /// <summary>
        /// Joins bytes as unsigned decimals separated by commas, e.g. {27, 64} gives "27,64"; an
        /// empty array gives an empty string.
        /// </summary>
        private String bytes2string(byte[] bc)
        {
            string t = string.Empty;
            byte[] bytes = bc;
            foreach (byte bt in bytes)
            {
                if (!string.IsNullOrEmpty(t))
                {
                    t = t + ',';
                }
                t = t + bt.ToString();
            }
            return t;
        }

        public string RequestName()
        {
            return "print_image_request";
        }

        /// <summary>
        /// Returns 1 for a dark pixel (gray below 128) and 0 for a light one or for coordinates
        /// beyond the bitmap. For example, RGB (200,100,50) gives gray 124, so it returns 1.
        /// </summary>
        private byte px2Byte(int x, int y, Bitmap bit)
        {
            byte value;
            Color color;
            if (x < bit.Width)
            {
                if (y < bit.Height)
                {
                    color = bit.GetPixel(x, y);
                    if (RGB2Gray(color.R, color.G, color.B) < 128)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = 0;
                    }
                    return value;
                }
            }
            return 0;
        }

        private int RGB2Gray(int r, int g, int b)
        {
            // Uses the standard luma weights 0.299, 0.587 and 0.114, which sum to 1, so the result
            // stays in 0–255; the cast truncates, e.g. 124.2 becomes 124.
            return (int)(0.299 * r + 0.587 * g + 0.114 * b);
        }
    }
}
