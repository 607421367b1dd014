/*
 * Converts RSA keys between Base64 DER encodings and the .NET RSAKeyValue XML format, using
 * BouncyCastle to parse and build the ASN.1 structures. The Java2DotNet methods decode a PKCS#8
 * private key or an X.509 SubjectPublicKeyInfo and write each component as Base64 of its unsigned
 * big-endian bytes. The DotNet2Java methods read those XML elements back into BigIntegers and
 * re-encode them. The methods share no state, and each argument is typed object but is cast to
 * string.
 */
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.Xml;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    internal class RSAConverter
    {
        /// <summary>
        /// The cast needs an RSA key with CRT components, and any other key type throws
        /// InvalidCastException. ToByteArrayUnsigned drops the leading zero sign byte that appears
        /// when the top bit is set, so a 2048-bit modulus gives 256 bytes, not 257. The element D
        /// receives the private Exponent, while the element Exponent receives PublicExponent.
        /// </summary>
        public static string RSAPrivateKeyJava2DotNet(object privateKey)
        {
            RsaPrivateCrtKeyParameters parameters = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String((string)privateKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>", new object[] { Convert.ToBase64String(parameters.Modulus.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.PublicExponent.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.P.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.Q.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.DP.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.DQ.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.QInv.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.Exponent.ToByteArrayUnsigned()) });
        }

        /// <summary>
        /// Each element is found by tag name and the first match is used, so a missing element
        /// throws. Sign 1 keeps each value positive even when its first byte is 0x80 or higher. The
        /// constructor takes the modulus, the public exponent and the private exponent first, then
        /// the primes and CRT values, which differs from the XML order. The result is Base64 of the
        /// DER PrivateKeyInfo.
        /// </summary>
        public static string RSAPrivateKeyDotNet2Java(object privateKey)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml((string)privateKey);
            BigInteger n = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger e = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            BigInteger p = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("P")[0].InnerText));
            BigInteger q = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("Q")[0].InnerText));
            BigInteger dP = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("DP")[0].InnerText));
            BigInteger dQ = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("DQ")[0].InnerText));
            BigInteger qInv = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("InverseQ")[0].InnerText));
            BigInteger d = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("D")[0].InnerText));
            return Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(new RsaPrivateCrtKeyParameters(n, e, d, p, q, dP, dQ, qInv)).ToAsn1Object().GetEncoded());
        }

        /// <summary>
        /// Only the modulus and the exponent are written. Input that is not an RSA public key fails
        /// the cast.
        /// </summary>
        public static string RSAPublicKeyJava2DotNet(object publicKey)
        {
            RsaKeyParameters parameters = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String((string)publicKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>", Convert.ToBase64String(parameters.Modulus.ToByteArrayUnsigned()), Convert.ToBase64String(parameters.Exponent.ToByteArrayUnsigned()));
        }

        /// <summary>
        /// False marks the parameters as a public key. The output is Base64 of the DER
        /// SubjectPublicKeyInfo, the same form that RSAPublicKeyJava2DotNet accepts.
        /// </summary>
        public static string RSAPublicKeyDotNet2Java(object publicKey)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml((string)publicKey);
            BigInteger n = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger e = new BigInteger(1, Convert.FromBase64String(document.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            return Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(new RsaKeyParameters(false, n, e)).GetDerEncoded());
        }
    }
}
