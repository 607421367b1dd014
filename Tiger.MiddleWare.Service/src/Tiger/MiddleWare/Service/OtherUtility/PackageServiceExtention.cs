/*
 * Extension methods that hash a stream or a byte array with MD5 and return the 16-byte digest as a
 * 32-character lowercase hex string. Both methods share one MD5 object created in the static
 * constructor. Each call locks that object while hashing, so concurrent calls take turns rather
 * than using it at the same time.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public static class PackageServiceExtention
    {
        private static MD5 md5;

        static PackageServiceExtention()
        {
            md5 = new MD5CryptoServiceProvider();
        }

        public static String GetMD5(this System.IO.Stream fs)
        {
            MD5 cryptHandler = md5;
            lock (cryptHandler)
            {
                // Reads the stream from its current position to the end, so the caller must
                // position it first.
                Byte[] buffer = cryptHandler.ComputeHash(fs);

                StringBuilder builder = new StringBuilder();

                for (int i = 0; i < buffer.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, zero-padded; byte 10
                    // becomes "0a".
                    builder.Append(buffer[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }

        public static String GetMD5(this byte[] body)
        {
            MD5 cryptHandler = md5;
            lock (cryptHandler)
            {
                Byte[] buffer = cryptHandler.ComputeHash(body);

                StringBuilder builder = new StringBuilder();

                for (int i = 0; i < buffer.Length; i++)
                {
                    builder.Append(buffer[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }

    }

}
