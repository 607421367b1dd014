/*
 * Issues an invoice for a branch sale and turns the QR code that comes back into printer data. A
 * static constructor reads the invoice_list option and keeps only the config entries whose head
 * number and invoice type are registered and not expired. It sets the shared State, configs and
 * Message fields, which SendInvoic checks before it does any work. SendInvoic picks the config for
 * a branch, parses the tab-separated item lines, fills in item details from amo_item, and runs an
 * external executable with base64 JSON arguments, then reads one line of its output. Output that
 * starts with OK carries JSON with a qrcode; that code is rendered as an image and, depending on
 * par1, encoded as TSPL or ESC bit-image bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using ZaldeRix;
using System.Linq;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL.Invoice
{
    public class InvoiceController
    {
        /// <summary>
        /// Becomes true only when the static constructor found a non-empty option and finished
        /// without an exception. While it is false, every SendInvoic call returns Message at once.
        /// </summary>
        static bool State;
        /// <summary>
        /// Holds only the entries that matched a registered, unexpired head number and type.
        /// Entries whose head is not registered, or whose registration has expired, never get here.
        /// </summary>
        static List<Invoice_config_data> configs = new List<Invoice_config_data>();
        /// <summary>
        /// Holds the reason State is false: either the missing-option text or the text of the
        /// exception the constructor caught.
        /// </summary>
        static string Message = "";
        /// <summary>
        /// Runs at most once, before the class is first used. After a change to the invoice_list
        /// option or to the registrations, the process must restart before the new values apply.
        /// </summary>
        static InvoiceController()
        {
            try
            {
                // The second argument, an empty string, is the fallback. A missing option and an
                // empty option therefore both take the branch below, which leaves State false.
                string config = GlobalHelper._Global.GetMiddleSysOptionValue("invoice_list", "");
                if (string.IsNullOrEmpty(config))
                    Message = "请先在参数设置中维护开票配置信息后再使用开具发票功能";
                else
                {
                    List<Invoice_config_data> list = JsonTools.JavaJsonToObject<List<Invoice_config_data>>(config);
                    // Each distinct head number is looked up once, so several config entries that
                    // share a head cost only one registration query.
                    foreach (string head_no in list.Select(t => t.invoice_head_no).Distinct().ToList())
                    {
                        var iheadInfo = new { head_no = head_no };

                        // The registration result is serialized and then parsed again as a list of
                        // dictionaries, so that its entries can be read by key whatever their
                        // original type. Each entry must have invoice_type and expires_time, or
                        // the indexer throws and the whole load fails.
                        var iheadInfos = JsonTools.JavaJsonToObject<List<Dictionary<string, object>>>(JsonTools.JavaObjectToJson(TigerDataHelper.GetInvoiceRegister(iheadInfo.head_no, 1).Value));
                        foreach (Dictionary<string, object> info in iheadInfos)
                        {
                            string invoice_type = info["invoice_type"].ToString();
                            DateTime date = DateTime.Parse(info["expires_time"].ToString());
                            // One registered type name is rewritten to the type name used in the
                            // config list, so that the two can be compared in the match below.
                            if (invoice_type == "发票助手")
                                invoice_type = "电子发票";
                            // A registration with no matching config entry is skipped silently,
                            // without a log entry or an error.
                            if (!list.Exists(t => t.invoice_head_no == iheadInfo.head_no && t.invoice_type == invoice_type))
                                continue;
                            // The comparison uses local time. An expired match is only logged, so
                            // a head can be valid for one type and expired for another.
                            if (date > DateTime.Now)
                                configs.Add(list.Find(t => t.invoice_head_no == iheadInfo.head_no && t.invoice_type == invoice_type));
                            else
                                GlobalHelper._Global.WriterErrorLogToDataBase("InvoiceController", "开票抬头：" + iheadInfo.head_no + " 的注册已过期");
                        }
                    }

                    // This is reached even when no entry survived the filtering. In that case
                    // SendInvoic later fails on the empty configs list instead of on State.
                    State = true;
                }
            }
            catch (Exception e)
            {
                // An exception can arrive after some entries were already added to configs. Those
                // entries stay, but State false still blocks every call.
                GlobalHelper._Global.WriterErrorLogToDataBase("InvoiceController", "" + e.Message);
                Message = "" + e.Message;
                State = false;
            }
        }

        /// <summary>
        /// body holds one item per line, with five tab-separated fields: item_no, source_price,
        /// real_price, qty, amount. par1 selects the print encoding. Failures come back as a
        /// W82RetInvoic with State false; this method does not throw, because every exception is
        /// caught below.
        /// </summary>
        public static W82RetInvoic SendInvoic(string branch_no, string flow_no, decimal amount, string body,
            string par1, string par2, string par3)
        {
            if (State == false)
                return new W82RetInvoic()
                {
                    State = false,
                    Message = Message,
                    QrImage = new byte[0],
                    QrImageUrl = "",
                };
            // && binds tighter than ||. The test fails when the list is empty, or when neither the
            // branch itself nor the fallback branch "00" has an entry. For example, branch "05"
            // with entries only for "00" passes and uses the "00" entry.
            if (configs == null || configs.Count == 0 || !configs.Exists(t => t.branch_no == branch_no) && !configs.Exists(t => t.branch_no == "00"))
            {
                return new W82RetInvoic()
                {
                    State = false,
                    Message = "门店没有有效的开票配置文件",
                    QrImage = new byte[0],
                    QrImageUrl = "",
                };
            }
            // An exact branch match wins over "00". If several entries share a branch, the first
            // one in configs is used.
            Invoice_config_data data = configs.Exists(t => t.branch_no == branch_no) ? configs.First(t => t.branch_no == branch_no) : configs.First(t => t.branch_no == "00");
            try
            {
                // These header keys and values are the contract with the external executable,
                // which receives them as JSON.
                Dictionary<string, object> invoice = new Dictionary<string, object>();
                invoice.Add("appid", data.appid);
                invoice.Add("order_no", data.invoice_head_no);
                invoice.Add("order_nick", data.invoice_head_name);
                invoice.Add("org_code", data.invoice_org_code);
                invoice.Add("cert_file", data.cert_file_path);
                invoice.Add("cert_passwd", data.cert_file_pwd);
                invoice.Add("flow_no", flow_no);
                invoice.Add("amount", amount);
                string[] lines = body.Split('\n');
                List<invoice_item> lst = new List<invoice_item>();
                StringBuilder builder = new StringBuilder();
                foreach (string line in lines)
                {
                    // Blank lines are skipped, including the empty string left after a trailing
                    // newline. A line with fewer than five fields throws on indexing, and the
                    // catch turns that into a failure result.
                    if (string.IsNullOrEmpty(line))
                    {
                        continue;
                    }

                    string[] prop = line.Split('\t');

                    lst.Add(new invoice_item()
                    {
                        item_no = prop[0],
                        source_price = prop[1],
                        real_price = prop[2],
                        qty = prop[3],
                        amount = prop[4],
                    });

                    if (builder.Length > 0)
                        builder.Append(",");
                    // Each item number is wrapped in single quotes, with any inner quote doubled,
                    // to build the literal list for the IN clause of the query below. For example,
                    // A'1 becomes 'A''1'.
                    builder.Append("'" + prop[0].Replace("'", "''") + "'");
                }

                // Rows are matched back by trimmed item_no. Items that appear in body but have no
                // row in amo_item keep null name, size, tax number, unit and tax.
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select * from amo_item where item_no in (" + builder.ToString() + ")").Tables[0].Rows)
                {
                    // FindAll is used so that an item number repeated on several body lines gets
                    // the same details on every line.
                    var iparts = lst.FindAll(t => t.item_no == dr["item_no"].ToString().Trim());
                    for (var ip = 0; ip < iparts.Count; ip++)
                    {
                        iparts[ip].item_size = dr["item_size"].ToString().Trim();
                        iparts[ip].item_name = dr["item_name"].ToString().Trim();
                        iparts[ip].item_tax_no = dr["item_tax_no"].ToString().Trim();
                        iparts[ip].item_unit = dr["item_unit"].ToString().Trim();
                        iparts[ip].tax = dr["tax"].ToString().Trim();
                    }
                }

                Process process = new Process();
                process.StartInfo.FileName = "IoPinvoice.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                // The arguments are the invoice type followed by the header JSON and the item
                // JSON, each base64-encoded. Base64 contains no spaces, so the three values stay
                // separate when the command line is split.
                process.StartInfo.Arguments = data.invoice_type + " "
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonTools.JavaObjectToJson(invoice))) + " "
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonTools.JavaObjectToJson(lst)));
                process.Start();
                process.StandardInput.AutoFlush = true;
                // Only the first line of standard output is read. Reading it before WaitForExit
                // avoids a wait that never ends if the child blocks on a full output pipe.
                string result = process.StandardOutput.ReadLine();
                process.WaitForExit();
                process.Close();

                // Output of two characters or fewer, or no output at all, gets the generic
                // unknown-error result at the end of this block.
                if (!string.IsNullOrEmpty(result) && result.Length > 2)
                {
                    // A successful reply is "OK" followed straight away by JSON for result_data.
                    // For example, OK{"qrcode":"..."} parses from index 2 onward.
                    if (result.Substring(0, 2) == "OK")
                    {
                        result_data rdata = JsonTools.JavaJsonToObject<result_data>(result.Substring(2));
                        // Of result_data, only qrcode is needed. A reply whose JSON lacks it
                        // counts as invalid, even though it began with OK.
                        if (rdata == null || string.IsNullOrEmpty(rdata.qrcode))
                        {
                            GlobalHelper._Global.WriterErrorLogToDataBase("InvoiceController", "发票开具返回数据无效：" + result);
                            return new W82RetInvoic()
                            {
                                State = false,
                                Message = "发票开具返回数据无效",
                                QrImage = new byte[0],
                                QrImageUrl = "",
                            };
                        }

                        string qr_code = rdata.qrcode;
                        string errorMsg = "";
                        byte[] imgdata = null;
                        Bitmap QRimage = null;
                        // This overload fills imgdata and QRimage through ref parameters. On
                        // failure the result still carries the qr_code text, so the caller can
                        // show the link without an image.
                        if (!BarCodeHelper.Create2BarCode(qr_code, ref errorMsg, ref imgdata, ref QRimage))
                        {
                            GlobalHelper._Global.WriterErrorLogToDataBase("InvoiceController", "生成发票二维码失败：" + result + " 错误：" + errorMsg);
                            return new W82RetInvoic()
                            {
                                State = false,
                                Message = "" + errorMsg,
                                QrImage = new byte[0],
                                QrPrintData = new byte[0],
                                QrImageUrl = qr_code
                            };
                        }

                        // The TSPL payload is the byte count per row as four digits, then the
                        // pixel height as four digits, then the raster. For example, a 200×200
                        // image gives "0025", "0200" and 5000 bytes.
                        if (par1 == "TSPL")
                        {
                            int width = 0, height = 0;
                            var img = TSPLImage(QRimage, ref width, ref height);
                            List<byte> lstd = new List<byte>();
                            lstd.AddRange(Encoding.GetEncoding("GB2312").GetBytes(width.ToString().PadLeft(4, '0')));
                            lstd.AddRange(Encoding.GetEncoding("GB2312").GetBytes(height.ToString().PadLeft(4, '0')));
                            lstd.AddRange(img);
                            return new W82RetInvoic
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = lstd.ToArray(),
                                QrImageUrl = qr_code,
                            };
                        }
                        else if (par1 == "Esc24Double")
                        {
                            // Each of the ESC branches renders the code again with the
                            // single-argument overload, instead of using QRimage, and hands that
                            // image to its encoder.
                            var img = Esc24Double(BarCodeHelper.Create2BarCode(qr_code));
                            return new W82RetInvoic()
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = img,
                                QrImageUrl = qr_code
                            };
                        }
                        else if (par1 == "Esc24Simple")
                        {
                            var img = Esc24Simple(BarCodeHelper.Create2BarCode(qr_code));
                            return new W82RetInvoic()
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = img,
                                QrImageUrl = qr_code
                            };
                        }
                        else if (par1 == "Esc8Double")
                        {
                            var img = Esc8Double(BarCodeHelper.Create2BarCode(qr_code));
                            return new W82RetInvoic()
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = img,
                                QrImageUrl = qr_code
                            };
                        }
                        else if (par1 == "Esc8Simple")
                        {
                            var img = Esc8Simple(BarCodeHelper.Create2BarCode(qr_code));
                            return new W82RetInvoic()
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = img,
                                QrImageUrl = qr_code
                            };
                        }
                        else
                        {
                            // Any other par1 value, null included, still counts as success, with
                            // the image bytes but no printer data.
                            return new W82RetInvoic()
                            {
                                State = true,
                                Message = "发票开具成功",
                                QrImage = imgdata,
                                QrPrintData = new byte[0],
                                QrImageUrl = qr_code
                            };
                        }
                    }
                    // Output that does not begin with OK is treated as an error text from the
                    // executable and returned whole as the message.
                    return new W82RetInvoic()
                    {
                        State = false,
                        Message = "" + result,
                        QrImage = new byte[0],
                        QrPrintData = new byte[0],
                        QrImageUrl = "",
                    };
                }
                return new W82RetInvoic()
                {
                    State = false,
                    Message = "发票开具发生未知错误",
                    QrImage = new byte[0],
                    QrPrintData = new byte[0],
                    QrImageUrl = "",
                };
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("InvoiceController", "" + e.ToString());
                return new W82RetInvoic()
                {
                    State = false,
                    Message = "" + e.Message,
                    QrImage = new byte[0],
                    QrPrintData = new byte[0],
                    QrImageUrl = "",
                };
            }
        }

        /// <summary>
        /// Shape of the JSON that follows the OK prefix in the executable's reply.
        /// </summary>
        public class result_data
        {
            public string qrcode { set; get; }
            public string invoicecode { set; get; }
        }

        /// <summary>
        /// Serialized to JSON for the executable. The price, quantity and amount fields keep the
        /// raw text from body, not parsed numbers.
        /// </summary>
        private class invoice_item
        {
            public string item_no { set; get; }
            public string item_name { set; get; }
            public string item_size { set; get; }
            public string source_price { set; get; }
            public string real_price { set; get; }
            public string qty { set; get; }
            public string amount { set; get; }
            public string tax { set; get; }
            public string item_tax_no { set; get; }
            public string item_unit { set; get; }
        }

        /// <summary>
        /// Encodes the image as ESC/POS 24-dot double-density bit-image bands. ESC 3 24 first sets
        /// the line spacing to 24 dots, so that consecutive bands touch.
        /// </summary>
        private static byte[] Esc24Double(Image bmp)
        {
            List<byte> lst = new List<byte>();

            //设置行间距
            string str = ((char)27) + "3" + ((char)24);
            byte[] ss = new byte[str.Length];
            for (int n = 0; n < str.Length; n++)
                ss[n] = (byte)str[n];
            lst.AddRange(ss);
            // The three-byte buffer that held the spacing command is cleared and reused as the
            // accumulator for one 24-dot column.
            ss[0] = 0;
            ss[1] = 0;
            ss[2] = 0;

            //发送起始符
            byte[] s = new byte[] { 27, 42, 0, 0, 0 };
            // Mode 33 is 24-dot double density. nL and nH carry the column count, width modulo 256
            // and width divided by 256, so a width of 300 gives 44 and 1.
            s[2] = 33;
            s[3] = (byte)(bmp.Width % 256);
            s[4] = (byte)(bmp.Width / 256);

            // The band count is Height/24 + 1. A height of 48 gives three bands, and the third has
            // no rows in range, so its columns are all zero bytes.
            for (int k = 0; k < bmp.Height / 24 + 1; k++)
            {
                lst.AddRange(s);

                for (int i = 0; i < bmp.Width; i++)
                {
                    //一个垂直列，3Byte描述
                    for (int j = 0; j < 24; j++)
                    {
                        //判断输出位置
                        if (k * 24 + j >= bmp.Height)
                        {
                            break;
                        }

                        //判断当前点是否为黑色
                        Color pixelcolor = ((Bitmap)bmp).GetPixel(i, k * 24 + j);
                        // Only a red channel of exactly zero prints as a dot. Any non-zero red
                        // value stays blank.
                        if (pixelcolor.R == 0)
                        {
                            // The top dot of each group of eight is the most significant bit. Row
                            // j of the band sets bit 7 - j%8 in byte j/8, so j=10 adds 32 to the
                            // second byte.
                            ss[j / 8] += (byte)(128 >> (j % 8));
                        }
                    }
                    lst.AddRange(ss);
                    ss[0] = 0;
                    ss[1] = 0;
                    ss[2] = 0;
                }

                //换行
                lst.AddRange(new byte[1] { 10 });
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Same layout as Esc24Double, except that mode 32 selects 24-dot single density.
        /// </summary>
        private static byte[] Esc24Simple(Image bmp)
        {
            List<byte> lst = new List<byte>();

            //设置行间距
            string str = ((char)27) + "3" + ((char)24);
            byte[] ss = new byte[str.Length];
            for (int n = 0; n < str.Length; n++)
                ss[n] = (byte)str[n];
            lst.AddRange(ss);
            ss[0] = 0;
            ss[1] = 0;
            ss[2] = 0;

            //发送起始符
            byte[] s = new byte[] { 27, 42, 0, 0, 0 };
            s[2] = 32;
            s[3] = (byte)(bmp.Width % 256);
            s[4] = (byte)(bmp.Width / 256);

            for (int k = 0; k < bmp.Height / 24 + 1; k++)
            {
                lst.AddRange(s);

                for (int i = 0; i < bmp.Width; i++)
                {
                    //一个垂直列，3Byte描述
                    for (int j = 0; j < 24; j++)
                    {
                        //判断输出位置
                        if (k * 24 + j >= bmp.Height)
                        {
                            break;
                        }

                        //判断当前点是否为黑色
                        Color pixelcolor = ((Bitmap)bmp).GetPixel(i, k * 24 + j);
                        if (pixelcolor.R == 0)
                        {
                            ss[j / 8] += (byte)(128 >> (j % 8));
                        }
                    }
                    lst.AddRange(ss);
                    ss[0] = 0;
                    ss[1] = 0;
                    ss[2] = 0;
                }

                //换行
                lst.AddRange(new byte[1] { 10 });
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Encodes the image as 8-dot-high ESC/POS bands in double density, mode 1. The rows run
        /// from top to bottom within each column byte.
        /// </summary>
        private static byte[] Esc8Double(Image bmp)
        {
            List<byte> lst = new List<byte>();

            //设置行间距
            string str = ((char)27) + "3" + ((char)24);
            byte[] ss = new byte[str.Length];
            for (int n = 0; n < str.Length; n++)
                ss[n] = (byte)str[n];
            lst.AddRange(ss);
            ss[0] = 0;
            ss[1] = 0;
            ss[2] = 0;

            //发送起始符
            byte[] s = new byte[] { 27, 42, 0, 0, 0 };
            s[2] = 1;
            s[3] = (byte)(bmp.Width % 256);
            s[4] = (byte)(bmp.Width / 256);

            // (Height + 7) / 8 rounds up, so a height of 20 gives three bands, and rows past the
            // bottom are left unset.
            for (int j = 0; j < (bmp.Height + 7) / 8; j++)
            {
                lst.AddRange(s);

                for (int i = 0; i < bmp.Width; i++)
                {
                    //输出8点行高，1Byte值
                    for (int k = 0; k < 8; k++)
                    {
                        if (j * 8 + k >= bmp.Height)
                            continue;

                        Color pixelcolor = ((Bitmap)bmp).GetPixel(i, j * 8 + k);
                        if (pixelcolor.R == 0)
                        {
                            // Row k of the band sets bit 7 - k. With k=0 at the top this adds 128,
                            // and with k=7 it adds 1.
                            ss[0] += (byte)(128 >> k);
                        }
                    }

                    lst.AddRange(ss);
                    ss[0] = 0;
                }

                //换行
                lst.AddRange(new byte[1] { 10 });
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Same as Esc8Double, except that mode 0 selects 8-dot single density.
        /// </summary>
        private static byte[] Esc8Simple(Image bmp)
        {
            List<byte> lst = new List<byte>();

            //设置行间距
            string str = ((char)27) + "3" + ((char)24);
            byte[] ss = new byte[str.Length];
            for (int n = 0; n < str.Length; n++)
                ss[n] = (byte)str[n];
            lst.AddRange(ss);
            ss[0] = 0;
            ss[1] = 0;
            ss[2] = 0;

            //发送起始符
            byte[] s = new byte[] { 27, 42, 0, 0, 0 };
            s[2] = 0;
            s[3] = (byte)(bmp.Width % 256);
            s[4] = (byte)(bmp.Width / 256);

            for (int j = 0; j < (bmp.Height + 7) / 8; j++)
            {
                lst.AddRange(s);

                for (int i = 0; i < bmp.Width; i++)
                {
                    //输出8点行高，1Byte值
                    for (int k = 0; k < 8; k++)
                    {
                        if (j * 8 + k >= bmp.Height)
                            continue;

                        Color pixelcolor = ((Bitmap)bmp).GetPixel(i, j * 8 + k);
                        if (pixelcolor.R == 0)
                        {
                            ss[0] += (byte)(128 >> k);
                        }
                    }

                    lst.AddRange(ss);
                    ss[0] = 0;
                }

                //换行
                lst.AddRange(new byte[1] { 10 });
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Packs the image row by row into one bit per pixel for TSPL, eight horizontal pixels per
        /// byte. It returns the bytes per row and the height through the ref parameters.
        /// </summary>
        static byte[] TSPLImage(Image bmp, ref int width, ref int height)
        {
            List<byte> lst = new List<byte>();

            height = bmp.Height;
            // Integer division keeps only whole bytes. A width of 100 gives 12 bytes per row,
            // covering columns 0 to 95.
            width = bmp.Width / 8;

            for (int j = 0; j < bmp.Height; j++)
            {
                for (int j1 = 0; j1 < bmp.Width / 8; j1++)
                {
                    string str = "";
                    for (int i = 0; i < 8; i++)
                    {
                        // The pixels are appended left to right as the characters 0 or 1, so the
                        // leftmost pixel becomes the most significant bit when the string is
                        // parsed in base 2.
                        str += px2Byte(j1 * 8 + i, j, bmp);
                    }
                    lst.Add(Convert.ToByte(str, 2));
                }
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Returns 1 for a light pixel and 0 for a dark pixel, or for a position outside the image,
        /// so the TSPL raster marks light pixels with set bits.
        /// </summary>
        static byte px2Byte(int x, int y, object bit)
        {
            byte result = 0;
            if (x < ((Image)bit).Width && y < ((Image)bit).Height)
            {
                Color color = ((Bitmap)bit).GetPixel(x, y);
                int R = color.R;
                int G = color.G;
                int B = color.B;
                // Luma uses the 0.299, 0.587 and 0.114 weights. White gives 255, which yields 1.
                // Pure red gives 76, which yields 0.
                int Avg = (int)(R * 0.299 + G * 0.587 + B * 0.114);
                if (Avg >= 128)
                {
                    result = 1;
                }
            }
            return result;
        }
    }
}
