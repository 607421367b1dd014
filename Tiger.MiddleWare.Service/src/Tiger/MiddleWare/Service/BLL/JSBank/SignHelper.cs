/*
 * Loads an RSA private key and its certificate from a PKCS#12 file once, in the static
 * constructor, and uses that key to produce Base64 SHA1withRSA signatures. The key is kept in the
 * shared static SignCert, and sign reads it on each call. If loading fails, the error is logged
 * and SignCert stays null, so each later sign call returns false with "SignCert not set". Cert
 * holds the key, the first certificate of its chain and that certificate's serial number.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Tiger.MiddleWare.Business;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL.JSBank
{
    /// <summary>
    /// 签名
    /// </summary>
    public class SignHelper
    {
        /// <summary>
        /// 证书
        /// </summary>
        public static Cert SignCert;

        /// <summary>
        /// 静态构造函数，初始化该类
        /// </summary>
        static SignHelper()
        {
            // The path is built from the application base directory, so the certificate folder
            // must sit beside the running service.
            string path = AppDomain.CurrentDomain.BaseDirectory + "jsbank\\Cert_SignAndVeriy\\signbank_test.pfx";
            initSignCert(path, "<CERT_PASSWORD>");          
        }

        /// <summary>  
        /// 初始化证书
        /// </summary>  
        /// <param name="certPath"></param>
        /// <param name="certPwd"></param>
        private static void initSignCert(object certPath, object certPwd)
        {
            FileStream fs = null;
            try
            {
                // A missing file is logged and the method returns without throwing, which leaves
                // SignCert null.
                if (!File.Exists((string)certPath))
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("", "银行端配置文件证书初始化失败" + "\r\n 失败原因：路径：" + (string)certPath + " ，证书不存在");
                    return;
                }
                fs = new FileStream((string)certPath, FileMode.Open, FileAccess.Read);
                Pkcs12Store pk12 = new Pkcs12Store(fs, ((string)certPwd).ToCharArray());
                string keyalias = null;

                // Every alias is visited and the last one that holds a private key is kept;
                // entries that hold only a certificate are skipped.
                foreach (string str in pk12.Aliases)
                {
                    if (pk12.IsKeyEntry(str))
                    {
                        keyalias = str;
                    }
                }

                // The Cert is built in a local variable and assigned to SignCert only after all
                // its fields are set, so an exception part-way through leaves SignCert as it was.
                Cert tmpCert = new Cert();
                tmpCert.key = pk12.GetKey(keyalias).Key;
                X509CertificateEntry[] chains = pk12.GetCertificateChain(keyalias);
                // Index 0 of the chain is the certificate paired with the key; its serial number
                // becomes certId as a decimal string from BigInteger.ToString.
                tmpCert.cert = chains[0].Certificate;
                tmpCert.certId = chains[0].Certificate.SerialNumber.ToString();
                SignCert = tmpCert;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("", "银行端配置文件证书初始化失败" + "\r\n" + ex.ToString());
            }
            finally
            {
                // Closing the stream in finally releases the file whether loading succeeds, throws
                // or the store rejects the password.
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="content">加密字符串</param>
        /// <param name="encode">编码</param>
        /// <param name="sign">签名信息</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public static bool sign(string content, Encoding encode, ref string sign, ref string msg)
        {
            try
            {
                if (SignCert == null)
                {
                    msg = "SignCert not set";
                    return false;
                }

                // A new signer is created on each call, so no signer state carries over from one
                // call to the next.
                ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
                signer.Init(true, SignCert.key);
                // The content is turned into bytes with the caller's encoding before hashing, so
                // the same text holding non-ASCII characters signed as GBK and as UTF-8 gives
                // different signatures.
                byte[] dataBytes = encode.GetBytes(content);
                signer.BlockUpdate(dataBytes, 0, dataBytes.Length);
                byte[] signBytes = signer.GenerateSignature();
                sign = Convert.ToBase64String(signBytes);
                return true;
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the generic failure below and sign is
                // left unchanged.
                GlobalHelper._Global.WriterErrorLogToDataBase("", "银行端签名失败" + "\r\n" + ex.ToString());
            }

            msg = "签名错误";
            return false;
        }
    }

    /// <summary>  
    /// 证书
    /// </summary>  
    public class Cert
    {
        /// <summary>  
        /// 密钥  
        /// </summary>  
        public AsymmetricKeyParameter key;
        /// <summary>  
        /// 证书  
        /// </summary>  
        public X509Certificate cert;
        /// <summary>  
        /// 证书id  
        /// </summary>  
        public string certId;
    }
}
