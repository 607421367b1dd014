using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL.YunPay
{
    using Config = Tiger.MiddleWare.Business.SystemSetting.ConfigurationHelper;
    /// <summary>
    /// 银联全渠道接口 (signMethod 01, version 5.0.0): signs a request with the merchant's signing
    /// certificate, posts it to the gateway address from settings and checks the reply's signature
    /// with the gateway certificate of the reply's certId.
    /// </summary>
    public static class AcpService
    {
        private static Cert signCert;

        /// <summary>
        /// Sets certId and signature: SHA1withRSA over the lower-case hex SHA1 of the sorted
        /// key=value&amp;... text.
        /// </summary>
        public static void Sign(Dictionary<string, string> data, Encoding encoding)
        {
            Cert cert = GetSignCert();
            data["certId"] = cert.certId;
            ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(true, cert.key);
            byte[] digest = encoding.GetBytes(Sha1Hex(data, encoding));
            signer.BlockUpdate(digest, 0, digest.Length);
            data["signature"] = Convert.ToBase64String(signer.GenerateSignature());
        }

        /// <summary>
        /// Posts the fields as a form and reads the key=value&amp;... reply; empty when the
        /// gateway cannot be reached.
        /// </summary>
        public static Dictionary<string, string> Post(Dictionary<string, string> data, string url, Encoding encoding)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in data)
            {
                body.Append(body.Length == 0 ? "" : "&").Append(pair.Key).Append("=").Append(HttpUtility.UrlEncode(pair.Value, encoding));
            }
            string reply = "";
            try
            {
                ZaldeRix.HttpHelper.PostWebRequest(url, body.ToString(), encoding, ref reply, true);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务通讯异常", string.Concat("地址:", url, " 异常信息:", ex.ToString()));
            }
            return ParseReply(reply);
        }

        /// <summary>
        /// Checks the reply's signature with the gateway certificate whose serial number is the
        /// reply's certId (a .cer file in ValidateCertDir, else beside the signing certificate).
        /// </summary>
        public static W82RetMsg Validate(Dictionary<string, string> resData, Encoding encoding)
        {
            W82RetMsg result = new W82RetMsg();
            string signature;
            string certId;
            if (!resData.TryGetValue("signature", out signature) || !resData.TryGetValue("certId", out certId))
            {
                result.Msg = "返回数据无签名";
                return result;
            }
            string dir = Config._YunPaySettingInfo.ValidateCertDir;
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.GetDirectoryName(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config._YunPaySettingInfo.SignCertPath ?? ""));
            }
            X509Certificate cert = null;
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.cer"))
                {
                    X509Certificate c = new X509CertificateParser().ReadCertificate(File.ReadAllBytes(file));
                    if (c != null && c.SerialNumber.ToString() == certId)
                    {
                        cert = c;
                        break;
                    }
                }
            }
            if (cert == null)
            {
                result.Msg = "找不到验签证书:" + certId;
                return result;
            }
            ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(false, cert.GetPublicKey());
            byte[] digest = encoding.GetBytes(Sha1Hex(resData, encoding));
            signer.BlockUpdate(digest, 0, digest.Length);
            result.State = signer.VerifySignature(Convert.FromBase64String(signature));
            result.Msg = result.State ? "验签成功" : "返回数据验签失败";
            return result;
        }

        /// <summary>
        /// The signing certificate (PKCS#12 at SignCertPath with SignCertPwd), read once.
        /// </summary>
        private static Cert GetSignCert()
        {
            if (signCert == null)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config._YunPaySettingInfo.SignCertPath);
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    Pkcs12Store store = new Pkcs12Store(fs, (Config._YunPaySettingInfo.SignCertPwd ?? "").ToCharArray());
                    foreach (string alias in store.Aliases)
                    {
                        if (store.IsKeyEntry(alias))
                        {
                            Cert cert = new Cert();
                            cert.key = store.GetKey(alias).Key;
                            cert.cert = store.GetCertificateChain(alias)[0].Certificate;
                            cert.certId = cert.cert.SerialNumber.ToString();
                            signCert = cert;
                            break;
                        }
                    }
                }
            }
            return signCert;
        }

        /// <summary>
        /// Lower-case hex SHA1 of the fields sorted by name (ordinal) as key=value&amp;..., leaving
        /// out signature.
        /// </summary>
        private static string Sha1Hex(Dictionary<string, string> data, Encoding encoding)
        {
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> pair in data)
            {
                if (pair.Key != "signature")
                {
                    sorted[pair.Key] = pair.Value;
                }
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in sorted)
            {
                text.Append(text.Length == 0 ? "" : "&").Append(pair.Key).Append("=").Append(pair.Value);
            }
            StringBuilder hex = new StringBuilder();
            using (SHA1 sha1 = SHA1.Create())
            {
                foreach (byte b in sha1.ComputeHash(encoding.GetBytes(text.ToString())))
                {
                    hex.Append(b.ToString("x2"));
                }
            }
            return hex.ToString();
        }

        /// <summary>
        /// key=value pairs split on '&amp;' outside braces (values may hold {...} with '&amp;').
        /// </summary>
        private static Dictionary<string, string> ParseReply(string reply)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= reply.Length; i++)
            {
                if (i == reply.Length || (reply[i] == '&' && depth == 0))
                {
                    string pair = reply.Substring(start, i - start);
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                    {
                        result[pair.Substring(0, eq)] = pair.Substring(eq + 1);
                    }
                    start = i + 1;
                }
                else if (reply[i] == '{')
                {
                    depth++;
                }
                else if (reply[i] == '}')
                {
                    depth--;
                }
            }
            return result;
        }
    }
}
