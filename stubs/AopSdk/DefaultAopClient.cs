// Stands in for Aop.Api.DefaultAopClient of the Alipay SDK (AopSdk): builds the public
// parameters, signs them with the merchant's RSA key, posts them to the gateway address given and
// parses the JSON reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Aop.Api
{
    /// <summary>
    /// Gateway client: one instance per merchant application.
    /// </summary>
    public class DefaultAopClient : IAopClient
    {
        private readonly string serverUrl;
        private readonly string appId;
        private readonly string privateKey;
        private readonly string format;
        private readonly string version;
        private readonly string signType;
        private readonly string charset;
        private int timeout = 100000;

        /// <summary>
        /// privateKeyPem is the merchant's RSA private key (PKCS#1 or PKCS#8, Base64 or PEM text,
        /// or the path of a file holding it); signType "RSA2" signs with SHA256, else SHA1.
        /// </summary>
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, string format, string version, string signType, string alipayPulicKey, string charset)
        {
            this.serverUrl = serverUrl;
            this.appId = appId;
            this.privateKey = privateKeyPem;
            this.format = string.IsNullOrEmpty(format) ? "json" : format;
            this.version = string.IsNullOrEmpty(version) ? "1.0" : version;
            this.signType = string.IsNullOrEmpty(signType) ? "RSA" : signType;
            this.charset = string.IsNullOrEmpty(charset) ? "utf-8" : charset;
        }

        /// <summary>
        /// Time allowed for the whole call, in milliseconds.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            this.timeout = timeout;
        }

        public T Execute<T>(IAopRequest<T> request) where T : AopResponse
        {
            return Execute(request, null, null);
        }

        public T Execute<T>(IAopRequest<T> request, string session) where T : AopResponse
        {
            return Execute(request, session, null);
        }

        public T Execute<T>(IAopRequest<T> request, string session, string appAuthToken) where T : AopResponse
        {
            SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
            parameters["app_id"] = appId;
            parameters["method"] = request.GetApiName();
            parameters["format"] = format;
            parameters["charset"] = charset;
            parameters["sign_type"] = signType;
            parameters["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            parameters["version"] = version;
            if (!string.IsNullOrEmpty(session))
            {
                parameters["auth_token"] = session;
            }
            if (!string.IsNullOrEmpty(appAuthToken))
            {
                parameters["app_auth_token"] = appAuthToken;
            }
            foreach (KeyValuePair<string, string> pair in request.GetParameters())
            {
                parameters[pair.Key] = pair.Value;
            }
            Encoding encoding = Encoding.GetEncoding(charset);
            parameters["sign"] = Sign(GetSignContent(parameters), encoding);

            string body = Post(parameters, encoding);
            return Parse<T>(body, request.GetApiName());
        }

        /// <summary>
        /// The text that is signed: the non-empty parameters sorted by name, as name=value joined
        /// with '&amp;'.
        /// </summary>
        private static string GetSignContent(IDictionary<string, string> parameters)
        {
            return string.Join("&", parameters.Where(p => !string.IsNullOrEmpty(p.Key) && !string.IsNullOrEmpty(p.Value))
                .Select(p => p.Key + "=" + p.Value));
        }

        private string Sign(string content, Encoding encoding)
        {
            ISigner signer = SignerUtilities.GetSigner("RSA2".Equals(signType, StringComparison.OrdinalIgnoreCase) ? "SHA256withRSA" : "SHA1withRSA");
            signer.Init(true, LoadPrivateKey(privateKey));
            byte[] data = encoding.GetBytes(content);
            signer.BlockUpdate(data, 0, data.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        private static AsymmetricKeyParameter LoadPrivateKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new AopException("缺少商户私钥");
            }
            if (key.IndexOf("-----", StringComparison.Ordinal) < 0 && File.Exists(key))
            {
                key = File.ReadAllText(key);
            }
            string base64 = string.Join("", key.Split('\n').Where(l => !l.StartsWith("-----")).Select(l => l.Trim()));
            byte[] der = Convert.FromBase64String(base64);
            Asn1Sequence sequence = (Asn1Sequence)Asn1Object.FromByteArray(der);
            if (sequence.Count == 9)
            {
                RsaPrivateKeyStructure rsa = RsaPrivateKeyStructure.GetInstance(sequence);
                return new RsaPrivateCrtKeyParameters(rsa.Modulus, rsa.PublicExponent, rsa.PrivateExponent,
                    rsa.Prime1, rsa.Prime2, rsa.Exponent1, rsa.Exponent2, rsa.Coefficient);
            }
            return PrivateKeyFactory.CreateKey(der);
        }

        private string Post(IDictionary<string, string> parameters, Encoding encoding)
        {
            string form = string.Join("&", parameters.Where(p => p.Value != null)
                .Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
            byte[] data = encoding.GetBytes(form);
            string url = serverUrl + (serverUrl.Contains("?") ? "&" : "?") + "charset=" + charset;
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
            http.Method = "POST";
            http.Timeout = timeout;
            http.ReadWriteTimeout = timeout;
            http.ContentType = "application/x-www-form-urlencoded;charset=" + charset;
            http.ContentLength = data.Length;
            using (Stream stream = http.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse reply = (HttpWebResponse)http.GetResponse())
            using (StreamReader reader = new StreamReader(reply.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The reply is {"alipay_x_y_response":{...},"sign":"..."}; a refused call comes as
        /// error_response.
        /// </summary>
        private static T Parse<T>(string body, string apiName) where T : AopResponse
        {
            JObject root = JObject.Parse(body);
            JToken node = root[apiName.Replace('.', '_') + "_response"] ?? root["error_response"];
            T response = node != null ? node.ToObject<T>() : Activator.CreateInstance<T>();
            response.Body = body;
            return response;
        }
    }
}
