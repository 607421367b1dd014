/*
 * Sends HTTP GET and POST requests through HttpWebRequest and returns the response body as text,
 * with each public static method fixing its own content type, headers, body encoding and reply
 * decoding. Before connecting, each request method replaces the process-wide ServicePointManager
 * certificate validation callback with CheckValidationResult or an equivalent lambda. Most of them
 * also widen SecurityProtocol to TLS 1.0 through 1.2 when httpsTls is true. Because these are
 * static settings, they stay in force for later requests anywhere in the AppDomain, including
 * calls that pass httpsTls as false. Most methods rethrow any failure, including the WebException
 * raised for error statuses; the byte-array HttpWebRequestPost and HwjzfPostHttp instead report
 * failures through message and return false. The string HttpWebRequestPost overload only encodes
 * its text and hands it to the byte-array overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;

namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// Holds only static helpers and no fields, so ServicePointManager's process-wide settings are
    /// the only state shared between calls.
    /// </summary>
    public class HttpHelper
    {
        /// <param name="postUrl">访问地址</param>
        /// <param name="paramData">参数Json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PostWebRequest(string postUrl, string paramData, string token, ref string result, bool httpsTls)
        {
            // Posts paramData as a UTF-8 form body, sending token verbatim as the Authorization
            // header, and stores the UTF-8 decoded reply in result. It never returns false,
            // because every failure, including a WebException from an error status, is rethrown.
            string responseResult = string.Empty;
            try
            {
                // The protocol flags are widened only when httpsTls is true; otherwise whatever an
                // earlier call set remains in effect.
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                // Registered before the request is created and sent, so this request's TLS
                // handshake consults it; it rejects any certificate that has a policy error.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                req.Method = "POST";
                req.Headers.Add("Authorization", token);
                // ContentLength must count bytes, not characters: "a=中" is 3 characters but 5
                // UTF-8 bytes, so bs.Length is used below.
                byte[] bs = Encoding.UTF8.GetBytes(paramData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.UserAgent = "USER_AGENT_PLACEHOLDER";
                // KeepAlive true lets the connection stay open for reuse by later requests to the
                // same host.
                req.KeepAlive = true;
                req.ContentLength = bs.Length;
                // Writing the body is what opens the connection, and closing the stream before
                // GetResponse marks the body as complete.
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(bs, 0, bs.Length);
                reqStream.Close();
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                // result is assigned only here, so on any exception the caller's variable keeps
                // its previous value.
                result = sr.ReadToEnd();
                sr.Close();
                response.Close();
                reqStream.Close();

                // By this point the response has already been read and closed, so aborting only
                // releases the request object and leaves the returned text unaffected.
                req.Abort();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MINOTOGetHttp(string formUrl, string key, bool httpsTls)
        {
            // Sends a GET with key as the Authorization header and returns the body. The three
            // objects are declared outside try so that finally can release whatever was created
            // before a failure.
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                // A fresh container per call carries cookies set during a redirect chain on to the
                // following hops, but carries nothing over to the next call.
                CookieContainer cookie = new CookieContainer();
                request = HttpWebRequest.Create(formUrl) as HttpWebRequest;
                request.Headers.Add("Authorization", key);
                request.Method = "GET";
                // KeepAlive false closes the connection after this response instead of keeping it
                // for reuse.
                request.KeepAlive = false;
                request.AllowAutoRedirect = true;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "USER_AGENT_PLACEHOLDER";
                request.CookieContainer = cookie;
                response = request.GetResponse() as HttpWebResponse;
                // Without an encoding argument, StreamReader decodes as UTF-8 and switches only
                // when the body starts with a byte order mark.
                reader = new StreamReader(response.GetResponseStream());
                string code = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                response.Close();
                request.Abort();
                // The return value is fixed before finally runs; on this path, the Close, Dispose
                // and Abort calls in finally act on objects that are already closed.
                return code;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // On the failure path this is the only cleanup: if GetResponse throws, reader and
                // response are still null, so only request.Abort runs.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                };

                if (response != null)
                {
                    response.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
        }
        /// <param name="postUrl">访问地址</param>
        /// <param name="paramData">参数Json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MINOTOPostWebRequest(string postUrl, string key, string paramData, Encoding encoding, bool httpsTls)
        {
            // Posts a JSON body encoded with the caller's encoding and returns the reply, which is
            // always decoded as UTF-8 whatever encoding was passed. Failures are rethrown, so the
            // method returns only on success.
            string responseResult;
            try
            {
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                req.Method = "POST";
                req.Headers.Add("Authorization", key);
                // A null encoding throws NullReferenceException here, and the catch passes it on
                // to the caller.
                byte[] bs = encoding.GetBytes(paramData);
                req.ContentType = "application/json";
                // Although set after Create, this still comes before GetRequestStream, which is
                // where the connection and handshake happen, so this request uses it.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                req.KeepAlive = false;
                req.ContentLength = bs.Length;
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(bs, 0, bs.Length);
                reqStream.Close();
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                responseResult = sr.ReadToEnd();
                sr.Close();
                reqStream.Close();
                response.Close();
                req.Abort();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return responseResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttp(string formUrl,bool httpsTls)
        {
            // Same flow as MINOTOGetHttp but without an Authorization header: a GET that follows
            // redirects, returns the body as text and releases its resources in finally.
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                CookieContainer cookie = new CookieContainer();
                request = HttpWebRequest.Create(formUrl) as HttpWebRequest;
                request.Method = "GET";
                request.KeepAlive = false;
                request.AllowAutoRedirect = true;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "USER_AGENT_PLACEHOLDER";
                request.CookieContainer = cookie;
                response = request.GetResponse() as HttpWebResponse;
                reader = new StreamReader(response.GetResponseStream());
                string code = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
                response.Close();
                request.Abort();
                return code;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                };

                if (response != null)
                {
                    response.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string _168GetHttp(string formUrl, string authcode, bool httpsTls)
        {
            // Sends a GET whose custom header pay-auth-token is "token " followed by authcode, so
            // authcode "abc" yields "token abc". It returns the body decoded as UTF-8 unless a
            // byte order mark says otherwise, and rethrows any failure.
            try
            {
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                CookieContainer cookie = new CookieContainer();
                HttpWebRequest request = HttpWebRequest.Create(formUrl) as HttpWebRequest;
                request.Method = "GET";
                request.KeepAlive = false;
                request.Headers.Add("pay-auth-token", "token " + authcode);
                request.AllowAutoRedirect = true;
                request.ContentType = "application/json";
                request.CookieContainer = cookie;
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                StreamReader reader = new StreamReader(response.GetResponseStream());
                string code = reader.ReadToEnd();
                response.Close();
                reader.Close();
                return code;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PostWebRequest(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            // Form-posts paramData encoded with dataEncode and decodes the reply into result with
            // the same encoding. message is never written, and ret becomes true only after the
            // body is read; any failure is rethrown rather than returned as false.
            bool ret = false;
            string responseResult = string.Empty;
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                // A null Proxy sends the request straight to the host, skipping any system default
                // proxy.
                webReq.Proxy = null;
                // With Expect100Continue off, the body goes out at once instead of waiting for a
                // 100 Continue reply, which saves a round trip.
                webReq.ServicePoint.Expect100Continue = false;
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = byteArray.Length;
                // The protocol and callback are set after the request object exists but before
                // GetRequestStream opens the connection, so they still apply to this call.
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                // Decoding with dataEncode means result reads correctly only when the server
                // replies in the same charset the request used.
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result= sr.ReadToEnd();
                sr.Close();                
                webReq.Abort();
                res.Close();                
                newStream.Close();

                ret = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpWebRequestPost(String post_url, String param_data,ref string message,ref string  result, System.Text.Encoding encoding = null, Dictionary<string, string> headers = null)
        {
            // A null encoding falls back to UTF-8, and the same encoding is forwarded, so both the
            // body and the reply use it.
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            // This encoding step is outside any try, so a null param_data throws
            // ArgumentNullException to the caller instead of producing a false return.
            byte[] byte_array = encoding.GetBytes(param_data);
            return HttpWebRequestPost(post_url, byte_array,ref message,ref result, encoding, headers);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HttpWebRequestPost(String post_url, byte[] data, ref string message, ref string result, System.Text.Encoding encoding = null, Dictionary<string, string> headers = null)
        {
            // Form-posts raw bytes with optional extra headers and never touches SecurityProtocol.
            // Any exception inside the try, including a null data array or a bad URL, is turned
            // into a false return with text in message.
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            
            string responseResult = string.Empty;
            HttpWebRequest webReq = null;
            HttpWebResponse response = null;
            Stream newStream = null;
            StreamReader sr = null;
            try
            {
                byte[] byteArray = data;

                // The lambda applies the same rule as CheckValidationResult, accepting a server
                // certificate only when there are no SSL policy errors; it still replaces the
                // process-wide callback.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback((sender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; });
                webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(post_url));
                webReq.Method = "POST";
                webReq.Proxy = null;
                // Each entry goes through Headers.Add, which rejects restricted headers such as
                // Content-Type or Content-Length with an ArgumentException. That exception lands
                // in the catch, so the method returns false with its message.
                if (headers != null && headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> c in headers)
                    {
                        webReq.Headers.Add(c.Key, c.Value);
                    }
                }
                webReq.ServicePoint.Expect100Continue = false;
                // With Nagle's algorithm disabled, small writes are sent at once instead of being
                // held back to combine with later data.
                webReq.ServicePoint.UseNagleAlgorithm = false;
                // ConnectionLimit belongs to the ServicePoint shared by every request to this host
                // and port, so the 65500 cap applies to all of them, not only this call.
                webReq.ServicePoint.ConnectionLimit = 65500;
                // With write buffering off, the body is not held in memory first, which requires
                // ContentLength to be known before GetRequestStream; it is set from the byte count
                // two lines below.
                webReq.AllowWriteStreamBuffering = false;
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = byteArray.Length;
                newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                response = (HttpWebResponse)webReq.GetResponse();
                sr = new StreamReader(response.GetResponseStream(), encoding);
                // result is written only on success; on failure it keeps its previous value and
                // message is set instead.
                result = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                newStream.Close();
                newStream.Dispose();
                response.Close();
                webReq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception's Message is kept, without its type or stack trace, and the
                // finally block still runs before false reaches the caller.
                message =ex.Message;
                return false;
            }
            finally
            {
                // These releases run on both success and failure; on success they are second calls
                // on objects already closed above.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                if (newStream != null)
                {
                    newStream.Close();
                    newStream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (webReq != null)
                {
                    webReq.Abort();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PostWebRequest(string postUrl, string paramData, Encoding dataEncode, ref string result, bool httpsTls)
        {
            // Same form post as the overload that takes message, but with KeepAlive explicitly on.
            // The reply is decoded with dataEncode, the method returns true on success, and any
            // failure is rethrown.
            string responseResult = string.Empty;
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = byteArray.Length;
                webReq.KeepAlive = true;
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result = sr.ReadToEnd();
                sr.Close();
                newStream.Close();                
                res.Close();                
                webReq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PostWebRequestJSBank(string postUrl, string paramData, Encoding dataEncode, ref string result, bool httpsTls)
        {
            // Posts paramData as an application/xml body encoded with dataEncode and reads the
            // reply with the same encoding. It returns true on success and rethrows on failure, so
            // it never returns false.
            string responseResult = string.Empty;
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.ContentType = "application/xml";
                webReq.ContentLength = byteArray.Length;
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result = sr.ReadToEnd();
                sr.Close();
                newStream.Close();
                res.Close();
                webReq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// http post data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PostWebRequests(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            // Same flow, but with an application/json body, and the protocol and callback are set
            // before the request object is created; message is not written.
            string responseResult = string.Empty;
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.ContentType = "application/json";
                webReq.ContentLength = byteArray.Length;
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result = sr.ReadToEnd();
                sr.Close();
                newStream.Close();
                res.Close();
                webReq.Abort();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 福利通post请求
        /// </summary>
        /// <param name="postUrl">访问地址</param>
        /// <param name="paramData">参数</param>
        /// <param name="dataEncode">编码</param>
        /// <param name="message">异常</param>
        /// <param name="result">返回结果</param>
        /// <param name="httpsTls">https请求TLS解密</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Best2PayPostWebRequests(string postUrl,string paramData,
            Encoding dataEncode,ref string message,ref string result, bool httpsTls)
        {           
            // Posts with a client certificate read from the mcrscert folder under the application
            // base directory. The certificate is loaded on every call, and a missing or unreadable
            // file throws, which the catch below rethrows.
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                X509Certificate objx509 =  new X509Certificate(AppDomain.CurrentDomain.BaseDirectory + @"mcrscert\mcrscert.pfx");
                // The attached certificate is offered only if the server asks for client
                // authentication during the TLS handshake.
                webReq.ClientCertificates.Add(objx509);
                webReq.KeepAlive = false;
                // Redirects are not followed, so the reply from this URL is the one that gets
                // read.
                webReq.AllowAutoRedirect = false;
                webReq.ContentType = "application/json";
                webReq.UserAgent = "USER_AGENT_PLACEHOLDER";
                // Only the last ContentType assignment is sent, so the application/json value set
                // two lines above does not reach the server.
                webReq.ContentType = "CONTENT_TYPE_PLACEHOLDER";
                webReq.Accept = "application/json";
                webReq.ContentLength = byteArray.Length;
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result = sr.ReadToEnd();
                sr.Close();
                newStream.Close();
                res.Close();                
                webReq.Abort();
                return true;
            }
            catch (WebException webException)
            {
                // For HTTP error statuses the WebException carries the server's response; its body
                // is read here but not stored, and the same exception object is rethrown to the
                // caller.
                HttpWebResponse errResp = (HttpWebResponse)webException.Response;
                // Response is null for failures with no HTTP reply, such as a name resolution or
                // connection error, so in that case nothing is read.
                if (errResp != null)
                {
                    StreamReader reader = new StreamReader(errResp.GetResponseStream());
                    reader.ReadToEnd();
                }
                throw webException;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 福利通post请求
        /// </summary>
        /// <param name="postUrl">访问地址</param>
        /// <param name="paramData">参数</param>
        /// <param name="dataEncode">编码</param>
        /// <param name="message">异常</param>
        /// <param name="result">返回结果</param>
        /// <param name="httpsTls">https请求TLS解密</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Best3PayPostWebRequests(string postUrl, string paramData,
            Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            // Posts an application/xml body while asking for a JSON reply through Accept, with
            // keep-alive and redirects off and no client certificate. It returns true on success,
            // rethrows any failure and never writes message.
            try
            {
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.KeepAlive = false;
                webReq.AllowAutoRedirect = false;
                webReq.UserAgent = "USER_AGENT_PLACEHOLDER";
                webReq.ContentType = "application/xml";
                webReq.Accept = "application/json";
                webReq.ContentLength = byteArray.Length;
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();
                HttpWebResponse res = (HttpWebResponse)webReq.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream(), dataEncode);
                result = sr.ReadToEnd();
                sr.Close();
                newStream.Close();
                res.Close();
                webReq.Abort();
                return true;
            }            
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// http post data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HwjzfPostHttp(string url, string paramData, ref string message, ref string result, bool httpsTls)
        {
            // Form-posts UTF-8 text with the client certificate from the mcrscert folder. Every
            // failure, including a missing certificate file, comes back as false with text in
            // message rather than as an exception.
            Encoding encoding = Encoding.UTF8;
            bool ret = false;

            try
            {
                X509Certificate objx509;

                // The file check comes before any network setting changes, so a missing
                // certificate returns false with a fixed message and leaves ServicePointManager
                // untouched.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"mcrscert\mcrscert.pfx"))  //加载证书
                    objx509 = new X509Certificate(AppDomain.CurrentDomain.BaseDirectory + @"mcrscert\mcrscert.pfx");
                else
                {
                    message = "请付通证书不存在！";
                    return ret;
                }

                byte[] byteArray = encoding.GetBytes(paramData); //转化
                // Create receives the URL string directly, so a malformed url raises
                // UriFormatException inside the try and ends as a false return.
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(url);
                webReq.ClientCertificates.Add(objx509);
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                webReq.ContentLength = byteArray.Length;

                if (httpsTls)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);  //写入参数 
                newStream.Close();

                // Passing true lets a byte order mark choose the decoding; without one, the reader
                // decodes as UTF-8.
                System.IO.StreamReader reader = new System.IO.StreamReader(webReq.GetResponse().GetResponseStream(), true);
                // The body is read in chunks of up to 1024 characters; a 2500-character reply
                // might arrive as reads of 1024, 1024 and 452, each appended to content.
                const Int32 resultLength = 1024;
                char[] gb = new char[resultLength];
                StringBuilder content = new StringBuilder();
                Int32 n = reader.Read(gb, 0, resultLength);
                while (n > 0)
                {
                    content.Append(gb, 0, n);
                    // result is refreshed after every chunk, so it holds the full text once Read
                    // returns 0. For an empty body the loop never runs and result keeps its
                    // previous value.
                    result = content.ToString();
                    n = reader.Read(gb, 0, resultLength);
                }

                webReq.Abort();
                ret = true;
            }
            catch (Exception ex)
            {
                // ToString keeps the exception type, message and stack trace, giving more detail
                // than the Message-only text of HttpWebRequestPost.
                message = ex.ToString();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 检查证书，实现该回调方法，可以实现SSL
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Serves as the ServerCertificateValidationCallback and passes only when the platform
            // found no SSL policy errors. For example, an expired certificate or a host name
            // mismatch makes the handshake fail and the request throw a WebException.
            return errors == SslPolicyErrors.None;
        }
    }
}
