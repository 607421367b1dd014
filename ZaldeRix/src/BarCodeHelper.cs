/*
 * Renders a text value as a QR code with QRCoder, using identical settings in four overloads that
 * differ only in how the result comes back: as an Image, as BMP bytes plus the Bitmap, as BMP
 * bytes alone, or as a returned Bitmap. The bool overloads report failure through msg and return
 * false, while the last one throws.
 */
using QRCoder;
using QRCoder.Extensions;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZaldeRix
{
    public class BarCodeHelper
    {
        /// <summary>
        /// Only an exactly empty string is rejected, and with no try block any exception from QR
        /// generation reaches the caller.
        /// </summary>
        public static bool Create2BarCode(string val, ref string msg, ref Image img)
        {
            if (val == string.Empty)
            {
                msg = "二维码内容为空";
                return false;
            }

            QRCodeGenerator codeGenerator = new QRCodeGenerator();
            // ECC level L is the lowest error correction, so a given text needs the fewest
            // modules.
            QRCodeData codeData = codeGenerator.CreateQrCode(val, QRCodeGenerator.ECCLevel.L);
            QRCode code = new QRCode(codeData);

            // Draws 5 pixels per module, black on white, with no icon, so the icon size and border
            // arguments have no effect. Quiet zones are off, so a 21-module version 1 code comes
            // out 105 by 105 pixels.
            img = code.GetGraphic(5, Color.Black, Color.White, null, 15, 6, false);

            return true;
        }

        public static bool Create2BarCode(string val, ref string msg, ref byte[] byt, ref Bitmap bmp)
        {
            try
            {
                if (val == string.Empty)
                {
                    msg = "二维码内容为空";
                    return false;
                }

                QRCodeGenerator codeGenerator = new QRCodeGenerator();
                QRCodeData codeData = codeGenerator.CreateQrCode(val, QRCodeGenerator.ECCLevel.L);
                QRCode code = new QRCode(codeData);

                Bitmap image = code.GetGraphic(5, Color.Black, Color.White, null, 15, 6, false);

                using (MemoryStream ms = new MemoryStream())
                {
                    // The bytes are a whole BMP file, header included, not raw pixels.
                    image.Save(ms, ImageFormat.Bmp);
                    BinaryReader br = new BinaryReader(ms);
                    byt = ms.ToArray();
                    ms.Close();
                }

                bmp = image;

                return true;
            }
            catch (Exception ex)
            {
                // The message includes the full exception text with its stack trace.
                msg = "图形转换异常，" + ex.ToString();
                return false;
            }
        }

        public static bool Create2BarCode(string val, ref string msg, ref byte[] byt)
        {
            try
            {
                if (val == string.Empty)
                {
                    msg = "二维码内容为空";
                    return false;
                }

                Bitmap image = new QRCode(new QRCodeGenerator().CreateQrCode(val, QRCodeGenerator.ECCLevel.L)).GetGraphic(5, Color.Black, Color.White, null, 15, 6, false);

                MemoryStream memoryStream = new MemoryStream();
                image.Save(memoryStream, ImageFormat.Bmp);
                new BinaryReader(memoryStream);
                byt = memoryStream.ToArray();
                memoryStream.Close();

                return true;
            }
            catch (Exception ex)
            {
                msg = "图形转换异常，" + ex.ToString();
                return false;
            }
        }

        public static Bitmap Create2BarCode(string val)
        {
            try
            {
                // This exception is caught just below and rethrown, so callers see it wrapped in
                // the outer message.
                if (val == string.Empty)
                    throw new Exception("二维码内容为空");

                QRCodeGenerator codeGenerator = new QRCodeGenerator();
                QRCodeData codeData = codeGenerator.CreateQrCode(val, QRCodeGenerator.ECCLevel.L);
                QRCode code = new QRCode(codeData);

                return code.GetGraphic(5, Color.Black, Color.White, null, 15, 6, false);
            }
            catch (Exception ex)
            {
                throw new Exception("图形转换异常，" + ex.ToString());
            }
        }
    }
}
