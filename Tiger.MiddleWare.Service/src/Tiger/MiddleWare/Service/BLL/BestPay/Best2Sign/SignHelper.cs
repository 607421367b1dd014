/*
 * Loads one private key and its certificate from a PKCS#12 file, then signs text with that key.
 * The static constructor reads the path and password from settings and keeps the result in the
 * shared static SignCert. sign() uses that key to produce a SHA1withRSA signature encoded as
 * Base64. If loading fails, the error is logged and SignCert stays null, so every sign() call then
 * returns false with a message.
 */
using System;
using System.Text;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Tiger.NewHandler;

namespace Tiger.MiddleWare.Service.BLL.BestPay.Best2Sign
{
    public class SignHelper
    {
        /// <summary>
        /// Holds the key, certificate and serial set by initSignCert; it stays null if loading
        /// failed, and sign() checks for that.
        /// </summary>
        public static Cert SignCert;

        /// <summary>
        /// 静态 初始化 Sign 证书
        /// </summary>
        static SignHelper()
        {
            // Runs once, before SignHelper is first used, so the settings values are read only at
            // that moment.
            initSignCert(Tiger.MiddleWare.Service.BLL.BastPay.Bast2PayHelper._Bast2PaySettingInfo.SignCertPath, Tiger.MiddleWare.Service.BLL.BastPay.Bast2PayHelper._Bast2PaySettingInfo.SignCertPwd);
        }

       
        /// <summary>
        /// 初始化 Sign 证书
        /// </summary>
        /// <param name="certPath">证书路径</param>
        /// <param name="certPwd">证书密码</param>
        static void initSignCert(object certPath, object certPwd)
        {
            FileStream rapKeyStream = null;
            try
            {

                // If the file is missing, the load stops after logging and SignCert keeps its
                // previous value.
                if (!File.Exists((string)certPath))
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("加载算术 证书", "文件证书不存在：" + certPath + "(为了成功访问，请检查是否修改 Settings.json 文件中 \"_Bast2PaySettingInfo\" -->“SignCertPath”参数值)");
                    return;
                }

                rapKeyStream = new FileStream((string)certPath, FileMode.Open, FileAccess.Read);

                // Both arguments are cast to string, so callers must pass strings.
                Pkcs12Store store = new Pkcs12Store(rapKeyStream, ((string)certPwd).ToCharArray());

                string alias = null;

                // The alias is overwritten on each key entry, so when several entries hold keys,
                // the last one enumerated is used.
                foreach (string a in store.Aliases)
                {

                    if (store.IsKeyEntry(a))
                    {
                        alias = a;
                    }
                    else
                    {
                        continue;
                    }


                }

                Cert cert = new Cert() { key = store.GetKey(alias).Key };
                X509CertificateEntry[] chain = store.GetCertificateChain(alias);
                // The first chain element is the certificate that matches the key.
                cert.cert = chain[0].Certificate;
                // The serial is written in decimal.
                cert.certId = cert.cert.SerialNumber.ToString();
                SignHelper.SignCert = cert;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("加载算术 证书", "发生异常，详细信息：" + ex.ToString());
            }
            finally
            {
                // This runs on every path, including the early return for a missing file.
                if (rapKeyStream != null)
                {
                    rapKeyStream.Close();
                }
            }


        }


        /// <summary>
        /// 算术 待签名的文本
        /// </summary>
        /// <param name="content">签名文本</param>
        /// <param name="encode">编码</param>
        /// <param name="sign">签名</param>
        /// <param name="msg">出错时，给出的错误提示</param>
        /// <returns></returns>
        public static bool sign(string content, Encoding encode, ref string sign, ref string msg)
        {
            bool isSucc = false;
            try
            {
                // In this case sign is left unchanged and only msg is set.
                if (SignCert == null)
                {
                    msg = "算术 证书未正确加载！";

                    isSucc = false;

                    
                }
                else
                {
                    // SHA-1 digest signed with RSA using PKCS#1 v1.5 padding.
                    ISigner signer = SignerUtilities.GetSigner("SHA1WithRSA");
                    signer.Init(true, SignCert.key);
                    // The verifier must use the same encoding, because other bytes give a
                    // different signature.
                    byte[] data = encode.GetBytes(content);
                    signer.BlockUpdate(data, 0, data.Length);
                    byte[] signdata = signer.GenerateSignature();

                    // For example, a 2048-bit key yields 256 bytes, which become 344 Base64
                    // characters.
                    sign = Convert.ToBase64String(signdata);
                   
                    isSucc = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, but the caller only sees a generic msg, and sign keeps
                // its earlier value.
                GlobalHelper._Global.WriterErrorLogToDataBase("加载算术 证书", "发生异常，详细信息：" + ex.ToString());
                msg = "算法签名时，发生异常！";

                isSucc = false;

            }

            return isSucc;
        }



    }

    /// <summary>
    /// 算术系统 证书
    /// </summary>
    public class Cert
    {
        /// <summary>
        /// 密钥实例
        /// </summary>
        public AsymmetricKeyParameter key;
        /// <summary>
        ///  证书
        /// </summary>
        public Org.BouncyCastle.X509.X509Certificate cert;
        /// <summary>
        /// 证书ID
        /// </summary>
        public string certId;
    }
}
