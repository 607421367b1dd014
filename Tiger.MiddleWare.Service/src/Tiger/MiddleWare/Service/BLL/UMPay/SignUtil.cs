/*
 * Signs text with an RSA private key and checks signatures with an RSA public key, both using
 * PKCS#1 v1.5 over a SHA-1 digest of the text's Encoding.Default bytes. sign reads the file named
 * by prikeyPath, parses its raw bytes as a DER RSAPrivateKey through DecodeDERKey,
 * DecodeRSAPrivateKey and GetIntegerSize, and hands the key to the signing provider as XML. verify
 * loads a certificate from pubkeyPath, falling back to PEM text, and pathToXMLKey parses its
 * public key bytes into modulus and exponent. Signatures cross the public methods as Base64
 * strings.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    public class SignUtil
    {
        /// <summary>
        /// These paths are relative, so they resolve against the process working directory. Each
        /// sign or verify call rereads its file.
        /// </summary>
        public static string prikeyPath = "key/TELRONOR_PAYMENT_2_private.pem";
        public static string pubkeyPath = "key/TELRONOR_PAYMENT_2_public.pem";

        /// <summary>
        /// 生成签名
        /// </summary>
        public static String sign(string unsign)
        {
            string privateKeyPath = prikeyPath;
            //获取私钥
            String privateKey = DecodeDERKey(privateKeyPath);
            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider();
            try
            {
                rsaCsp.FromXmlString(privateKey);
            }
            catch (Exception e)
            {
                // An exception from importing the key XML is swallowed here, and the caller
                // receives an empty string instead of a signature.
                return "";
            }
            RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsaCsp);
            // The formatter does no hashing itself. It takes the precomputed SHA-1 digest below
            // and wraps it in the PKCS#1 DigestInfo before signing.
            formatter.SetHashAlgorithm("SHA1");
            // verify uses the same Encoding.Default conversion. The text must become identical
            // bytes on both sides for the digests, and so the signature, to match.
            byte[] data = Encoding.Default.GetBytes(unsign);
            byte[] hash = new SHA1Managed().ComputeHash(data);
            Console.WriteLine(Convert.ToBase64String(hash));
            // This is the raw PKCS#1 signature in Base64, the form verify expects in its sign
            // argument.
            return Convert.ToBase64String(formatter.CreateSignature(hash));
        }

        /// <summary>
        /// 校验签名
        /// </summary>
        public static Boolean verify(string unsign, string sign)
        {
            // This is the public key as XML with no private parameters, or null when the
            // certificate or its key bytes cannot be read.
            var pubkey = SignUtil.pathToXMLKey(pubkeyPath);
            RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider();
            rsaCsp.FromXmlString(pubkey);

            RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsaCsp);
            deformatter.SetHashAlgorithm("SHA1");

            // If sign is not valid Base64, Convert.FromBase64String throws FormatException, and
            // nothing here catches it.
            byte[] signature = Convert.FromBase64String(sign);
            byte[] hash = new SHA1Managed().ComputeHash(Encoding.Default.GetBytes(unsign));
            Console.WriteLine(Convert.ToBase64String(hash));
            return deformatter.VerifySignature(hash, signature);
        }

        /// <summary>
        /// Returns an empty string when the file does not exist and null when its bytes do not fit
        /// the layout DecodeRSAPrivateKey accepts. The bytes go to the parser without any text or
        /// Base64 decoding.
        /// </summary>
        private static string DecodeDERKey(object filename)    //这个方法是提取文件中的key
        {
            String result = null;
            RSACryptoServiceProvider rsa = null;
            byte[] key = GetFileBytes(filename);
            if (key == null)
            {
                return "";
            }
            rsa =
                DecodeRSAPrivateKey(key);
            if (rsa != null)
            {
                result = rsa.ToXmlString(true);
            }
            return result;
        }

        /// <summary>
        /// Walks a PKCS#1 RSAPrivateKey by hand: a SEQUENCE header, a version that must be 0, then
        /// eight INTEGERs that fill the RSAParameters fields. Any mismatch or exception returns
        /// null.
        /// </summary>
        private static RSACryptoServiceProvider DecodeRSAPrivateKey(object privkey)        //RSA对象与.net互相转换,先将私钥导入这个方法变成一个 byte[]，  在导入
        {
            byte[] MODULUS, E, D, P, Q, DP, DQ, IQ;

            // --------- Set up stream to decode the asn.1 encoded RSA private key ------
            BinaryReader binr = new BinaryReader(new MemoryStream((byte[])privkey), System.Text.Encoding.ASCII);
            //wrap Memory Stream with BinaryReader for easy reading
            ushort twobytes = 0;
            int elems = 0;
            try
            {
                // The SEQUENCE length bytes are skipped, not used. 0x8130 is followed by one
                // length byte and 0x8230 by two; a short-form length is rejected.
                twobytes = binr.ReadUInt16();
                if (twobytes == 0x8130)
                    //data read as little endian order (actual data order for Sequence is 30 81)
                    binr.ReadByte();        //advance 1 byte
                else if (twobytes == 0x8230)
                    binr.ReadInt16();       //advance 2 bytes
                else
                    return null;

                // Read little-endian, 0x0102 is the bytes 02 01, an INTEGER of length 1. The byte
                // after it must be 0x00, the two-prime version.
                twobytes = binr.ReadUInt16();
                if (twobytes != 0x0102) //version number
                    return null;
                byte bt = binr.ReadByte();
                if (bt != 0x00)
                    return null;

                // These reads must keep this order, because the stream is consumed sequentially
                // and DER lists modulus, public exponent, private exponent, both primes, both CRT
                // exponents and the coefficient in exactly this order.
                elems = GetIntegerSize(binr);
                MODULUS = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                E = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                D = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                P = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                Q = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                DP = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                DQ = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                IQ = binr.ReadBytes(elems);

                // ------- create RSACryptoServiceProvider instance and initialize with private key -----
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSAParameters RSAparams = new RSAParameters();
                RSAparams.Modulus = MODULUS;
                RSAparams.Exponent = E;
                RSAparams.D = D;
                RSAparams.P = P;
                RSAparams.Q = Q;
                RSAparams.DP = DP;
                RSAparams.DQ = DQ;
                RSAparams.InverseQ = IQ;
                RSA.ImportParameters(RSAparams);
                return RSA;
            }
            catch (Exception exp)
            {
                return null;
            }
            finally
            {
                // Closing the reader also closes its MemoryStream, on every return path including
                // the early nulls.
                binr.Close();
            }
        }

        /// <summary>
        /// Reads one DER INTEGER header and returns its content length, with leading zero bytes
        /// consumed. A tag other than 0x02 returns 0, so the caller's ReadBytes gives an empty
        /// array. For example, 02 82 01 01 00 gives a count of 257, and stripping the zero leaves
        /// 256.
        /// </summary>
        private static int GetIntegerSize(object binr)
        {
            byte bt = 0, lowbyte = 0x00, highbyte = 0x00;
            int count;

            bt = ((BinaryReader)binr).ReadByte();

            if (bt != 0x02) // expect integer
            {
                return 0;
            }

            count = 0;

            bt = ((BinaryReader)binr).ReadByte();
            if (bt == 0x81)
                count = ((BinaryReader)binr).ReadByte();    // data size in next byte
            else
            {
                if (bt == 0x82)
                {
                    highbyte = ((BinaryReader)binr).ReadByte(); // data size in next 2 bytes
                    lowbyte = ((BinaryReader)binr).ReadByte();
                    // DER writes the length big-endian, so the bytes go low-first into
                    // BitConverter's little-endian buffer. A high byte of 0x01 and a low byte of
                    // 0x00 give 256.
                    count = BitConverter.ToInt32(new byte[] { lowbyte, highbyte, 0x00, 0x00 }, 0);
                }
                else
                    count = bt;     // we already have the data size
            }

            // DER adds a 0x00 when the top bit is set, to keep the integer positive. RSAParameters
            // wants the unsigned magnitude, so each dropped byte also reduces count.
            while (((BinaryReader)binr).PeekChar() == 0x00)
            {
                ((BinaryReader)binr).ReadByte();        //remove high order zeros in data
                count -= 1;
            }
            return count;
        }

        /// <summary>
        /// Returns the whole file as bytes, or null when the path does not exist.
        /// </summary>
        private static byte[] GetFileBytes(object filename)
        {
            if (!File.Exists((string)filename)) return null;

            FileStream fs = new FileStream((string)filename, FileMode.Open, FileAccess.Read);

            int num = (int)fs.Length;

            byte[] by = new byte[num];

            fs.Seek(0, SeekOrigin.Begin);

            fs.Read(by, 0, num);

            fs.Close();

            return by;
        }

        /// <summary>
        /// Builds .NET public key XML from a certificate file. It first tries a direct certificate
        /// load, then PEM text with its BEGIN and END lines removed and the rest Base64-decoded.
        /// </summary>
        private static string pathToXMLKey(object pubkeyPath)
        {
            //读取Cer中数据
            X509Certificate cert = null;
            try
            {
                cert = X509Certificate.CreateFromCertFile((String)pubkeyPath);
            }
            catch (CryptographicException e)
            {
                //替换Cer中分隔符
                var objFile = File.OpenText((String)pubkeyPath);
                var certStr = objFile.ReadToEnd();
                objFile.Close();
                StringBuilder sb = new StringBuilder(certStr);
                // The header is removed only when CRLF follows it. Remaining line breaks are
                // whitespace, which Convert.FromBase64String skips.
                sb.Replace("-----BEGIN CERTIFICATE-----\r\n", "");
                sb.Replace("-----END CERTIFICATE-----", "");

                try
                {
                    cert = new X509Certificate(Convert.FromBase64String(sb.ToString()));
                }
                catch (FormatException e1)
                {
                    Console.WriteLine("导入公钥失败");
                    return null;
                }
                catch (CryptographicException e1)
                {
                    Console.WriteLine("导入公钥失败");
                    return null;
                }
            }

            // For RSA, GetPublicKey yields a SEQUENCE holding the modulus and exponent INTEGERs.
            // It is checked with the same little-endian header tests as the private key.
            BinaryReader binr = new BinaryReader(new MemoryStream(cert.GetPublicKey()));
            //wrap Memory Stream with BinaryReader for easy reading
            ushort twobytes = 0;
            try
            {
                twobytes = binr.ReadUInt16();
                if (twobytes == 0x8130) //data read as little endian order (actual data order for Sequence is 30 81)
                    binr.ReadByte();    //advance 1 byte
                else if (twobytes == 0x8230)
                    binr.ReadInt16();   //advance 2 bytes
                else
                    return null;

                twobytes = binr.ReadUInt16();

                byte lowbyte = 0x00;
                byte highbyte = 0x00;

                // 0x8202 is the bytes 02 82, whose two length bytes are read high then low. For
                // example, 02 82 01 01 gives len 257.
                if (twobytes == 0x8102) //data read as little endian order (actual data order for Integer is 02 81)
                {
                    lowbyte = binr.ReadByte(); //advance 1 byte
                }
                else if (twobytes == 0x8202)
                {
                    highbyte = binr.ReadByte(); //advance 2 bytes
                    lowbyte = binr.ReadByte();
                }
                else
                    return null;

                int len = BitConverter.ToInt32(new byte[] { lowbyte, highbyte, 0x00, 0x00 }, 0);

                // Dropping the sign-padding zero leaves the unsigned modulus, so 257 becomes 256
                // bytes.
                if (binr.PeekChar() == 0x00)    //leading zero
                {
                    binr.ReadByte();
                    len--;
                }

                byte[] modulus = binr.ReadBytes(len); //读取 N 的大小 创建一个byte 

                if (binr.ReadByte() != 0x02) //expect an Integer for the public key exponent
                    return null;

                // The exponent length is read as a single short-form byte, and no leading zeros
                // are stripped.
                int exponentSize = binr.ReadByte();
                byte[] exponent = binr.ReadBytes(exponentSize);

                // PeekChar returns -1 only at the end of the stream, so any trailing bytes after
                // the exponent return null.
                if (binr.PeekChar() != -1)
                {
                    return null;                //end of public key
                }

                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSAParameters RSAparams = new RSAParameters();
                RSAparams.Modulus = modulus;
                RSAparams.Exponent = exponent;
                RSA.ImportParameters(RSAparams);
                // ToXmlString(false) emits only Modulus and Exponent, which is all verify needs.
                return RSA.ToXmlString(false);           //从新变成 .net 可写的key
            }
            catch (Exception exp)
            {
                return null;
            }
            finally
            {
                binr.Close();
            }
        }
    }
}
