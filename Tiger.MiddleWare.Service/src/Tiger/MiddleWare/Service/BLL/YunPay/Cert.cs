/*
 * Groups a BouncyCastle asymmetric key, an X509 certificate and a string id in public, unvalidated
 * fields.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Utilities.IO.Pem;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace Tiger.MiddleWare.Service.BLL.YunPay
{
    public class Cert
    {
        public AsymmetricKeyParameter key;
        public X509Certificate cert;
        public string certId;
        /// <summary>
        /// All three fields stay null until a caller assigns them.
        /// </summary>
        public Cert()
        {

        }
    }
}
