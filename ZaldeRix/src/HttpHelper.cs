/*
 * Sends HTTP GET and POST requests through HttpWebRequest and returns each response body as text.
 * Each public static method fixes its own mix of method, content type, body encoding, auth header,
 * client certificate and error reporting. Every request path runs in the same order: optionally
 * widen the TLS protocol set, install CheckValidationResult as the certificate callback, build the
 * request, write the encoded body with a matching ContentLength, then read the whole response
 * stream. Both ServicePointManager settings are static, so each call changes them for the whole
 * process and they stay set after it returns. An error HTTP status surfaces as a WebException from
 * GetResponse; most methods rethrow it, while HttpWebRequestPost and HwjzfPostHttp turn failures
 * into a false return plus a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ZaldeRix
{
    /// <summary>
    /// A stateless holder of static request methods with no fields of its own. All shared state
    /// lives in ServicePointManager and in the per-host ServicePoint objects that several methods
    /// adjust.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 微信公众平台消息接口服务类
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="token">令牌</param>
        /// <returns>结果</returns>
        public static bool PostWebRequest(string postUrl, string paramData, string token, ref string result, bool httpsTls)
        {
            // Posts paramData as UTF-8 with the token in a QC-Authorization header and hands the
            // body back through result. It either returns true or throws, so the bool never
            // carries a failure.
            try
            {
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    // SecurityProtocol is a process-wide static, so this assignment changes the
                    // protocols allowed for every HttpWebRequest in the application, not just this
                    // one.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                // Installed before the connection opens, because certificate validation happens
                // when GetRequestStream connects. The assignment replaces any callback another
                // part of the process set.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                //创建httpWebRequest对象
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                //Post请求方式
                httpRequest.Method = "POST";
                //头部通行证
                httpRequest.Headers.Add("QC-Authorization", token);
                //内容类型
                byte[] btBodys = Encoding.UTF8.GetBytes(paramData);
                // The body is sent exactly as given, so paramData must already be in
                // key=value&key=value form with its values escaped by the caller.
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                //浏览器类型
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";

                // Unlike most POST methods here, this one leaves keep-alive on, so the connection
                // may be reused by a later request to the same host.
                httpRequest.KeepAlive = true;
                // ContentLength counts encoded bytes, not characters: paramData "a中" becomes 1 + 3
                // = 4 UTF-8 bytes, so 4 is declared and 4 bytes are written.
                httpRequest.ContentLength = btBodys.Length;
                // GetRequestStream connects and sends the headers, which is why ContentLength and
                // every header must be set before this call.
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                // Closing the request stream completes the body; writing fewer bytes than
                // ContentLength declared would make the request fail here or at GetResponse.
                stream.Close();

                //响应
                HttpWebResponse WebResponse = (HttpWebResponse)httpRequest.GetResponse();
                // The reply is decoded as UTF-8 whatever charset the server declares.
                StreamReader streamReader = new StreamReader(WebResponse.GetResponseStream(), Encoding.UTF8);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                WebResponse.Close();
                // The request stream was already closed after writing; a second Close does nothing
                // further.
                stream.Close();
                // The body has been read and the response closed by now, so Abort only releases
                // the request object.
                httpRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure propagates to the caller, including the WebException that
                // GetResponse raises for 4xx and 5xx statuses. result then keeps whatever value
                // the caller passed in.
                throw ex;
            }
        }

        /// <summary>
        /// GET请求接口
        /// </summary>
        /// <param name="formUrl">请求Uri</param>
        /// <param name="key">密钥</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static string MINOTOGetHttp(string formUrl, string key, bool httpsTls)
        {
            // These locals start as null so the finally block can tell which of request, response
            // and reader were actually created before a failure.
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            StreamReader streamReader = null;

            // Sends a bodiless GET with key as the raw Authorization header value and returns the
            // body as text.
            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && formUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // A fresh container per call means cookies the server sets, including during
                // redirects, last only for this request.
                CookieContainer cookieContainer = new CookieContainer();

                // WebRequest.Create chooses the handler from the URL scheme. Only http and https
                // yield an HttpWebRequest; for any other scheme the as cast gives null and the
                // next line throws.
                httpRequest = WebRequest.Create(formUrl) as HttpWebRequest;

                // The key is sent unchanged, so any scheme prefix such as "Bearer " must already
                // be part of it.
                httpRequest.Headers.Add("Authorization", key);
                httpRequest.Method = "GET";
                httpRequest.KeepAlive = false;
                httpRequest.AllowAutoRedirect = true;
                // On a GET this only adds a Content-Type header; no body is written.
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                httpRequest.CookieContainer = cookieContainer;

                // GetResponse throws WebException for error statuses, so reaching the next line
                // means a success status after any redirects were followed.
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                //获取响应流
                streamReader = new StreamReader(httpResponse.GetResponseStream());

                string responseContent = streamReader.ReadToEnd();
                //关闭流
                streamReader.Close();
                // Cleanup runs both here and in finally. A second Close or Dispose on a
                // StreamReader or response has no further effect, so the double release is
                // harmless.
                streamReader.Dispose();
                httpResponse.Close();
                httpRequest.Abort();

                // The string is captured before finally runs, so the cleanup there cannot change
                // what the caller receives.
                return responseContent;
            }
            catch (Exception ex)
            {
                // Rethrows, so a WebException from a refused connection, a failed certificate
                // check or an error status reaches the caller.
                throw ex;
            }
            finally
            {
                // Each object is released only if it was created, so a failure inside GetResponse
                // skips the reader and response and only aborts the request.
                if (streamReader != null) { streamReader.Close(); streamReader.Dispose(); }
                if (httpResponse != null) { httpResponse.Close(); }
                if (httpRequest != null) { httpRequest.Abort(); }
            }
        }

        /// <summary>
        /// POST请求接口
        /// </summary>
        /// <param name="postUrl">请求URL</param>
        /// <param name="key">密钥</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="encoding">字节编码</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static string MINOTOPostWebRequest(string postUrl, string key, string paramData, Encoding encoding, bool httpsTls)
        {
            // Failures throw rather than fall through, so an empty string comes back only when the
            // server's body is itself empty.
            string result = "";

            // Posts JSON text encoded with the caller's encoding and sends key unchanged as the
            // Authorization header.
            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                //创建httpWebRequest对象
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                //Post请求方式
                httpRequest.Method = "POST";
                //设置httpWebRequest的头信息
                httpRequest.Headers.Add("Authorization", key);
                //内容类型
                byte[] btBodys = encoding.GetBytes(paramData);
                // The header names JSON without a charset, the bytes come from the encoding
                // argument, and the reply is read as UTF-8. The server must accept that
                // combination.
                httpRequest.ContentType = "application/json";
                // The request object already exists, but no connection has opened yet, so this
                // callback still governs the certificate check for this request.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                // Asks the server to close the connection after the reply instead of keeping it
                // for reuse.
                httpRequest.KeepAlive = false;
                // The length follows the chosen encoding: with Encoding.Unicode, "ab" encodes to 4
                // bytes, because GetBytes emits no byte order mark.
                httpRequest.ContentLength = btBodys.Length;
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();

                //创建一个http响应,获取响应流
                HttpWebResponse WebResponse = (HttpWebResponse)httpRequest.GetResponse();
                // The reply is decoded as UTF-8 even when the body was sent in a different
                // encoding.
                StreamReader streamReader = new StreamReader(WebResponse.GetResponseStream(), Encoding.UTF8);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                WebResponse.Close();
                stream.Close();
                httpRequest.Abort();
            }
            catch (Exception ex)
            {
                // Rethrows, so the return below runs only after a complete successful read.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 请求JSON
        /// </summary>
        /// <param name="postUrl">请求URL</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static string JsonPostWebRequest(string postUrl, string paramData, Encoding encoding, bool httpsTls)
        {
            // Returns the UTF-8 decoded body. Failures propagate, so the empty initial value is
            // returned only for an empty reply.
            string result = "";
            try
            {
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                //创建httpWebRequest对象
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                //Post请求方式
                httpRequest.Method = "POST";
                //内容类型
                byte[] btBodys = encoding.GetBytes(paramData);
                // No Authorization header is sent. Apart from that, this is the same request as
                // MINOTOPostWebRequest.
                httpRequest.ContentType = "application/json";
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                // Asks the server to close the connection once this single exchange is done.
                httpRequest.KeepAlive = false;
                // The declared length must equal the byte count written below, which holds because
                // both come from the same btBodys array.
                httpRequest.ContentLength = btBodys.Length;
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();

                //响应
                HttpWebResponse WebResponse = (HttpWebResponse)httpRequest.GetResponse();
                // The reply is read as UTF-8 independently of the encoding used for the request
                // body.
                StreamReader streamReader = new StreamReader(WebResponse.GetResponseStream(), Encoding.UTF8);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                WebResponse.Close();
                stream.Close();
                httpRequest.Abort();
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, so callers see the original WebException with its Status and
                // Response.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// POST请求接口（JSON）
        /// </summary>
        /// <param name="postUrl">请求URL</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static string SDYBPostWebRequest(string postUrl, string paramData, Encoding encoding, bool httpsTls)
        {
            // Behaves like JsonPostWebRequest except for the charset in the content type.
            string result = "";

            try
            {
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                //创建httpWebRequest对象
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                //Post请求方式
                httpRequest.Method = "POST";
                //内容类型
                byte[] btBodys = encoding.GetBytes(paramData);
                // The header promises UTF-8, but the bytes come from the encoding argument. A
                // caller passing Encoding.UTF8 keeps the two in agreement.
                httpRequest.ContentType = "application/json; charset=utf-8";
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                // The connection is closed after the reply rather than pooled.
                httpRequest.KeepAlive = false;
                httpRequest.ContentLength = btBodys.Length;
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();

                //响应
                HttpWebResponse WebResponse = (HttpWebResponse)httpRequest.GetResponse();
                // The reply is decoded as UTF-8, matching the charset announced in the request
                // header.
                StreamReader streamReader = new StreamReader(WebResponse.GetResponseStream(), Encoding.UTF8);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                WebResponse.Close();
                stream.Close();
                httpRequest.Abort();
            }
            catch (Exception ex)
            {
                // Any exception propagates, and the return below is reached only on success.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 获取Http内容
        /// </summary>
        /// <param name="formUrl">演示URL</param>
        /// <param name="httpsTls">https加密</param>
        /// <returns>响应内容</returns>
        public static string GetHttp(string formUrl, bool httpsTls)
        {
            // A plain GET with no auth header. Apart from that, it matches MINOTOGetHttp step for
            // step, including the double cleanup.
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            StreamReader streamReader = null;

            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && formUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // Cookies live only for this call, including across redirects followed on the next
                // lines.
                CookieContainer cookieContainer = new CookieContainer();

                httpRequest = WebRequest.Create(formUrl) as HttpWebRequest;

                httpRequest.Method = "GET";
                httpRequest.KeepAlive = false;
                // Redirects are followed automatically, so the returned body is that of the final
                // location.
                httpRequest.AllowAutoRedirect = true;
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                httpRequest.CookieContainer = cookieContainer;

                // Error statuses throw WebException here, so the body read below always comes from
                // a success response.
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                //获取响应流
                streamReader = new StreamReader(httpResponse.GetResponseStream());

                // ReadToEnd buffers the whole body in memory before returning.
                string responseContent = streamReader.ReadToEnd();
                //关闭流
                streamReader.Close();
                streamReader.Dispose();
                httpResponse.Close();
                httpRequest.Abort();

                // The value is fixed before finally releases the resources.
                return responseContent;
            }
            catch (Exception ex)
            {
                // Rethrows after finally has released whatever was created.
                throw ex;
            }
            finally
            {
                // The releases here repeat the ones above and are harmless.
                if (streamReader != null) { streamReader.Close(); streamReader.Dispose(); }
                if (httpResponse != null) { httpResponse.Close(); }
                if (httpRequest != null) { httpRequest.Abort(); }
            }
        }

        /// <summary>
        /// Passing null as the second argument does not compile, because it matches both this
        /// Dictionary overload and the string contentType overload. A typed null, or an empty
        /// dictionary, picks this one.
        /// </summary>
        public static string GetHttp(string formUrl, Dictionary<string, string> headers, bool httpsTls)
        {
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            StreamReader streamReader = null;

            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && formUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // Each call gets its own cookie container, so nothing carries between calls.
                CookieContainer cookieContainer = new CookieContainer();

                httpRequest = WebRequest.Create(formUrl) as HttpWebRequest;

                // A null or empty dictionary adds nothing.
                if (headers != null && headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // Headers.Add throws ArgumentException for names HttpWebRequest reserves
                        // for properties, such as Content-Type, User-Agent or Connection, so only
                        // other header names may appear in the dictionary.
                        httpRequest.Headers.Add(header.Key, header.Value);
                    }
                }

                // Method, keep-alive and content type are set after the custom headers, through
                // properties that the dictionary cannot touch.
                httpRequest.Method = "GET";
                httpRequest.KeepAlive = false;
                httpRequest.AllowAutoRedirect = true;
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                httpRequest.CookieContainer = cookieContainer;

                // Error statuses surface here as WebException rather than as a returned body.
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                //获取响应流
                streamReader = new StreamReader(httpResponse.GetResponseStream());

                // The body is decoded as UTF-8 unless a byte order mark names another Unicode
                // encoding.
                string responseContent = streamReader.ReadToEnd();
                //关闭流
                streamReader.Close();
                streamReader.Dispose();
                httpResponse.Close();
                httpRequest.Abort();

                return responseContent;
            }
            catch (Exception ex)
            {
                // Rethrows after finally releases the reader, response and request.
                throw ex;
            }
            finally
            {
                // Only objects that were created get released; a failure in Create leaves all
                // three null.
                if (streamReader != null) { streamReader.Close(); streamReader.Dispose(); }
                if (httpResponse != null) { httpResponse.Close(); }
                if (httpRequest != null) { httpRequest.Abort(); }
            }
        }

        /// <summary>
        /// This overload lets the caller choose the Content-Type header sent on a GET. No body is
        /// written, so the header only describes what the caller expects the server to see.
        /// </summary>
        public static string GetHttp(string formUrl, string contentType, bool httpsTls)
        {
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            StreamReader streamReader = null;

            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && formUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // A new container per call keeps cookies from leaking between requests.
                CookieContainer cookieContainer = new CookieContainer();

                httpRequest = WebRequest.Create(formUrl) as HttpWebRequest;

                httpRequest.Method = "GET";
                httpRequest.KeepAlive = false;
                httpRequest.AllowAutoRedirect = true;
                // The caller's value is sent unchanged as the Content-Type header.
                httpRequest.ContentType = contentType;
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                httpRequest.CookieContainer = cookieContainer;

                // Reaching the next line means a success status after any redirects.
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                //获取响应流
                streamReader = new StreamReader(httpResponse.GetResponseStream());

                string responseContent = streamReader.ReadToEnd();
                //关闭流
                streamReader.Close();
                streamReader.Dispose();
                httpResponse.Close();
                httpRequest.Abort();

                return responseContent;
            }
            catch (Exception ex)
            {
                // Rethrows unchanged; finally still runs first.
                throw ex;
            }
            finally
            {
                // A second Close or Dispose after the normal path does nothing further.
                if (streamReader != null) { streamReader.Close(); streamReader.Dispose(); }
                if (httpResponse != null) { httpResponse.Close(); }
                if (httpRequest != null) { httpRequest.Abort(); }
            }
        }

        /// <summary>
        /// 获取Http内容
        /// </summary>
        /// <param name="formUrl">演示URL</param>
        /// <param name="authcode">Base64后的Authcode</param>
        /// <param name="httpsTls">https加密</param>
        /// <returns>响应内容</returns>
        public static string _168GetHttp(string formUrl, string authcode, bool httpsTls)
        {
            // Sends a GET whose Authorization header is "APPLET-AUTH " plus authcode: authcode
            // "abc" gives "APPLET-AUTH abc".
            CookieContainer cookieContainer = null;
            HttpWebResponse httpResponse = null;
            string responseContent = null;

            try
            {
                //如果是发送HTTPS请求
                if (httpsTls && formUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // Cookies received during this request, including across redirects, are dropped
                // when it ends.
                cookieContainer = new CookieContainer();

                HttpWebRequest httpRequest = WebRequest.Create(formUrl) as HttpWebRequest;

                httpRequest.Method = "GET";
                httpRequest.KeepAlive = false;
                // The prefix and its trailing space are fixed, so authcode must hold only the
                // encoded code itself.
                httpRequest.Headers.Add("Authorization", "APPLET-AUTH " + authcode);
                httpRequest.AllowAutoRedirect = true;
                // Declares JSON on a bodiless GET; no body is written.
                httpRequest.ContentType = "application/json";
                httpRequest.CookieContainer = cookieContainer;
                // No User-Agent is set here, unlike the other GET methods.
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;

                // The reader decodes UTF-8 unless the stream begins with a byte order mark for
                // another encoding.
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                responseContent = streamReader.ReadToEnd();
                //关闭流
                httpResponse.Close();
                streamReader.Close();
                return responseContent;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 回调接口使用
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="dataEncode">数据编码</param>
        /// <param name="result">结果</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static bool PostWebRequest(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            // Posts form data encoded with dataEncode and decodes the reply with the same
            // encoding. It returns true on success and throws on failure.
            Stream myStream = null;

            try
            {
                // Encoding happens first, so a null paramData or dataEncode throws before any
                // process-wide setting changes.
                byte[] btBodys = dataEncode.GetBytes(paramData);
                HttpWebRequest httpWebRequest = null;
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    // Only widened when requested and the URL contains "https". Otherwise earlier
                    // settings stay.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                // A null proxy makes the request connect directly and skip the system proxy
                // settings.
                httpWebRequest.Proxy = null;
                // ServicePoint is shared by all requests to the same host. Turning off
                // Expect100Continue makes the body go out with the headers, instead of after a 100
                // Continue reply, and this stays in effect for that host.
                httpWebRequest.ServicePoint.Expect100Continue = false;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // The length is the byte count under dataEncode, so the same text yields different
                // lengths under different encodings.
                httpWebRequest.ContentLength = btBodys.Length;
                myStream = httpWebRequest.GetRequestStream();
                myStream.Write(btBodys, 0, btBodys.Length);
                myStream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode, so the server is expected to answer in the
                // same encoding the request used.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                // The body has been read, so aborting before closing the response loses nothing.
                httpWebRequest.Abort();
                response.Close();
                myStream.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows; result keeps its previous value when the call fails.
                throw ex;
            }
        }

        /// <summary>
        /// 回调接口使用
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="dataEncode">数据编码</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static string PostWebRequest(string postUrl, string paramData, Encoding dataEncode, bool httpsTls, string contentType = "application/x-www-form-urlencoded")
        {
            // Returns the decoded body instead of a bool. contentType defaults to form encoding
            // and can be overridden, for example with "application/json".
            Stream myStream = null;
            string result = "";

            try
            {
                // Encoding the body first makes null arguments fail before any global setting
                // changes.
                byte[] btBodys = dataEncode.GetBytes(paramData);
                HttpWebRequest httpWebRequest = null;
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                // The request connects directly, bypassing any configured proxy.
                httpWebRequest.Proxy = null;
                // This change is made on the ServicePoint for the host, so later requests to that
                // host also skip the 100 Continue handshake.
                httpWebRequest.ServicePoint.Expect100Continue = false;
                // The content type only labels the body; the bytes still come from dataEncode.
                httpWebRequest.ContentType = contentType;
                httpWebRequest.ContentLength = btBodys.Length;
                myStream = httpWebRequest.GetRequestStream();
                myStream.Write(btBodys, 0, btBodys.Length);
                myStream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with the same encoding that produced the request bytes.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebRequest.Abort();
                response.Close();
                myStream.Close();
            }
            catch (Exception ex)
            {
                // Failures propagate, so the return below runs only after a complete read.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Combines custom headers with a selectable content type. Headers are added before the
        /// properties are set, and Add rejects reserved names such as Content-Type or User-Agent
        /// with ArgumentException.
        /// </summary>
        public static string PostWebRequest(string postUrl, string paramData, Dictionary<string, string> headers, Encoding dataEncode, bool httpsTls, string contentType = "application/x-www-form-urlencoded")
        {
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);

                // The protocol set is widened only when httpsTls is true and the URL contains
                // "https".
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    //创建一个S TTP_S 客户端
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                // Uri parsing throws UriFormatException for a malformed address before any header
                // is added.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                // A null or empty dictionary sends only the standard headers.
                if (headers != null && headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        httpWebRequest.Headers.Add(header.Key, header.Value);
                    }
                }
                httpWebRequest.Method = "POST";
                // The request connects directly, ignoring the system proxy.
                httpWebRequest.Proxy = null;
                // This applies to the per-host ServicePoint, so it also affects later requests to
                // the same host.
                httpWebRequest.ServicePoint.Expect100Continue = false;
                httpWebRequest.ContentType = contentType;
                httpWebRequest.ContentLength = btBodys.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                string result = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebRequest.Abort();
                response.Close();
                stream.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 请求JSON（回调）
        /// </summary>
        /// <param name="postUrl">请求URL</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="dataEncode">字节编码</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static string PostWebRequest(string postUrl, string paramData, string contentType, Encoding dataEncode, bool httpsTls)
        {
            // The argument order decides the overload: (url, data, "application/json", enc, true)
            // lands here, while (url, data, enc, true, "application/json") calls the overload with
            // the optional contentType.
            HttpWebRequest httpWebRequest = null;
            string result = "";
            try
            {
                // A null argument throws here, before the global settings are touched.
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    //创建一个S TTP_S 客户端
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                // This check ignores httpsTls, so any URL containing "https" is sent as HTTP/1.0,
                // while other URLs keep the default 1.1.
                if (postUrl.ToLower().Contains("https"))
                {
                    httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                }
                httpWebRequest.Method = "POST";
                // The request goes straight to the host without a proxy.
                httpWebRequest.Proxy = null;
                // This setting persists on the host's ServicePoint for later requests.
                httpWebRequest.ServicePoint.Expect100Continue = false;
                httpWebRequest.ContentType = contentType;
                // The declared length is the encoded byte count, which the write below matches.
                httpWebRequest.ContentLength = btBodys.Length;

                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                httpWebRequest.Abort();
                response.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                // Rethrows, so the return below runs only after a successful read.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// A null encoding becomes UTF-8 and is used both to encode paramData and, in the byte
        /// overload, to decode the reply.
        /// </summary>
        public static bool HttpWebRequestPost(string post_url, string param_data, ref string message, ref string result, Encoding encoding = null, Dictionary<string, string> headers = null)
        {
            if (encoding == null) encoding = System.Text.Encoding.UTF8;
            byte[] byteData = encoding.GetBytes(param_data);
            // The resolved encoding is passed on, so the byte overload decodes the reply with the
            // same one used for the body.
            return HttpWebRequestPost(post_url, byteData, ref message, ref result, encoding, headers);
        }

        /// <summary>
        /// Posts raw bytes as form data and reports the outcome through the return value. On
        /// failure, message receives the exception text and result keeps its prior value.
        /// </summary>
        public static bool HttpWebRequestPost(string post_url, byte[] data, ref string message, ref string result, Encoding encoding = null, Dictionary<string, string> headers = null)
        {
            // The encoding here only affects how the reply is decoded, because the body is already
            // bytes.
            if (encoding == null) encoding = System.Text.Encoding.UTF8;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse response = null;
            Stream stream = null;
            StreamReader streamReader = null;
            // Unlike the other POST methods, this one leaves SecurityProtocol untouched and uses
            // whatever protocols are already set process-wide.
            try
            {
                byte[] btBodys = data;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(post_url));
                httpWebRequest.Method = "POST";
                httpWebRequest.Proxy = null;
                if (headers != null && headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // Add throws ArgumentException for reserved names such as Content-Type or
                        // User-Agent. That throw is caught below and returned as false with its
                        // message.
                        httpWebRequest.Headers.Add(header.Key, header.Value);
                    }
                }
                httpWebRequest.ServicePoint.Expect100Continue = false;
                // Disabling Nagle sends small writes immediately rather than holding them to
                // combine packets.
                httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                // The per-host ServicePoint allows up to 65500 concurrent connections after this,
                // and the limit stays for later requests to that host.
                httpWebRequest.ServicePoint.ConnectionLimit = 65500;
                // Without write buffering, the body streams straight to the connection, so
                // ContentLength must be set before GetRequestStream and must equal the bytes
                // written.
                httpWebRequest.AllowWriteStreamBuffering = false;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // data.Length is used as is, so a null array throws here and the caller gets false
                // with the exception message.
                httpWebRequest.ContentLength = btBodys.Length;
                stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                response = (HttpWebResponse)httpWebRequest.GetResponse();
                streamReader = new StreamReader(response.GetResponseStream(), encoding);
                // The reply is decoded with the encoding resolved at the top.
                result = streamReader.ReadToEnd();
                streamReader.Close();
                streamReader.Dispose();
                stream.Close();
                stream.Dispose();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept, not the stack trace. For an error status this is the
                // WebException text, such as the status description.
                message = ex.Message;
                return false;
            }
            finally
            {
                // Objects released on the normal path are released again here, which has no
                // further effect.
                if (streamReader != null) { streamReader.Close(); streamReader.Dispose(); }
                if (stream != null) { stream.Close(); stream.Dispose(); }
                if (response != null) { response.Close(); }
                if (httpWebRequest != null) { httpWebRequest.Abort(); }
            }
        }

        /// <summary>
        /// 回调接口使用
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="dataEncode">数据编码</param>
        /// <param name="result">结果</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static bool PostWebRequest(string postUrl, string paramData, Encoding dataEncode, ref string result, bool httpsTls)
        {
            // Posts form data and returns the decoded body through result. It returns true on
            // success and throws on failure.
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = btBodys.Length;
                // The connection is closed after the reply instead of being pooled.
                httpWebRequest.KeepAlive = false;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with the same encoding as the request body.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows; result is unchanged when the call fails.
                throw ex;
            }
        }

        /// <summary>
        /// 回调接口使用
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="dataEncode">数据编码</param>
        /// <param name="headers">扩展请求头</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static string PostWebRequest(string postUrl, string paramData, Encoding dataEncode, Dictionary<string, string> headers, bool httpsTls)
        {
            // Same request as the overload above with extra headers, but it returns the body
            // directly.
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);

                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    //创建一个S TTP_S 客户端
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                // A null or empty dictionary adds no extra headers.
                if (headers != null && headers.Count > 0)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // Reserved header names such as Content-Type make Add throw
                        // ArgumentException, which is rethrown to the caller.
                        httpWebRequest.Headers.Add(header.Key, header.Value);
                    }
                }
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = btBodys.Length;
                // The connection is closed after the reply.
                httpWebRequest.KeepAlive = false;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                string result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return result;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 请求JSON（回调）
        /// </summary>
        /// <param name="postUrl">请求URL</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="dataEncode">字节编码</param>
        /// <param name="result">结果</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static bool PostWebRequestJSBank(string postUrl, string paramData, Encoding dataEncode, ref string result, bool httpsTls)
        {
            // Posts the body with the vendor media type below and returns the decoded reply
            // through result; it returns true or throws.
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                // This media type string is sent unchanged as Content-Type.
                httpWebRequest.ContentType = "application/vnd.10go-api.v2+json";
                httpWebRequest.ContentLength = btBodys.Length;
                // The declared length matches the byte count written next.
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows, leaving result unchanged.
                throw ex;
            }
        }
        
        /// <summary>
        /// 回调接口使用
        /// </summary>
        /// <param name="postUrl">请求Uri</param>
        /// <param name="paramData">发送数据</param>
        /// <param name="dataEncode">数据编码</param>
        /// <param name="result">结果</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns>结果</returns>
        public static bool PostWebRequests(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            // A JSON POST that returns the body through result. It returns true or throws, and
            // keep-alive stays at its default.
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                // JSON is declared without a charset, while the bytes come from dataEncode.
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = btBodys.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with the same encoding as the request.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Posts form data with a client certificate and asks for a JSON reply. It returns true or
        /// throws.
        /// </summary>
        public static bool Best2PayPostWebRequests(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    //创建一个S TTP_S 客户端
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                // The certificate file is loaded from the application base directory on every
                // call. If it is missing or unreadable, the constructor throws and the request is
                // never created.
                X509Certificate objx509 = new X509Certificate(AppDomain.CurrentDomain.BaseDirectory + "Tiger.Platform.cs");
                // The certificate is offered to the server during the TLS handshake when the
                // connection opens.
                httpWebRequest.ClientCertificates.Add(objx509);
                httpWebRequest.KeepAlive = false;
                // Redirects are not followed, so a redirect reply is not chased to its target.
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                // The second ContentType assignment replaces the first, so the header actually
                // sent is application/x-www-form-urlencoded.
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // Accept only asks for JSON; the reply is still read as plain text.
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentLength = btBodys.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (WebException WebEx)
            {
                // For an HTTP error, the error body is read to the end and the text is discarded
                // before the exception is rethrown.
                if (WebEx.Response != null)
                {
                    new StreamReader(((HttpWebResponse)WebEx.Response).GetResponseStream()).ReadToEnd();
                }
                // The same WebException instance is thrown again, so callers can still inspect its
                // Status.
                throw WebEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as Best2PayPostWebRequests without the client certificate or the error-body read.
        /// It returns true or throws.
        /// </summary>
        public static bool Best3PayPostWebRequests(string postUrl, string paramData, Encoding dataEncode, ref string message, ref string result, bool httpsTls)
        {
            try
            {
                byte[] btBodys = dataEncode.GetBytes(paramData);
                if (httpsTls && postUrl.ToLower().Contains("https"))
                {
                    //创建一个S TTP_S 客户端
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                httpWebRequest.Method = "POST";
                httpWebRequest.KeepAlive = false;
                // Redirect replies are not followed.
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                // Form data is declared while Accept asks for JSON.
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentLength = btBodys.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reply is decoded with dataEncode.
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), dataEncode);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                stream.Close();
                response.Close();
                httpWebRequest.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 威富通POST请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="paramData">提交参数</param>
        /// <param name="message">错误信息</param>
        /// <param name="result">服务器返回信息</param>
        /// <param name="httpsTls">HTTPS标识</param>
        /// <returns></returns>
        public static bool HwjzfPostHttp(string url, string paramData, ref string message, ref string result, bool httpsTls)
        {
            // Posts UTF-8 form data with a client certificate and reports the outcome through the
            // return value and message instead of throwing.
            Stream myStream = null;
            bool blo;
            try
            {
                // The certificate file is checked first, so a missing file returns false with this
                // fixed message before any global setting changes.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "322884DFD280.cs") == false)
                {
                    message = "证书文件";
                    blo = false;
                    return blo;
                }

                if (httpsTls && url.ToLower().Contains("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                // The body is always UTF-8 here; there is no encoding argument.
                byte[] btBodys = Encoding.UTF8.GetBytes(paramData);
                //创建一个S TTP_S 客户端
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // The same file checked above is loaded as the client certificate for the
                // handshake.
                X509Certificate objx509 = new X509Certificate(AppDomain.CurrentDomain.BaseDirectory + "322884DFD280.cs");
                httpWebRequest.ClientCertificates.Add(objx509);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = btBodys.Length;
                myStream = httpWebRequest.GetRequestStream();
                myStream.Write(btBodys, 0, btBodys.Length);
                myStream.Close();
                // Passing true enables byte-order-mark detection, so the reply is UTF-8 unless a
                // mark names another Unicode encoding.
                StreamReader sr = new StreamReader(((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream(), true);
                // The reply is read in chunks of up to 1024 characters into this buffer.
                char[] szData = new char[1024];
                string content = string.Empty;
                // A 2500-character reply reads as 1024, 1024 and 452 characters, then 0 ends the
                // loop. result is overwritten on each pass and ends with the full text.
                int charsRead = sr.Read(szData, 0, 1024);
                while (charsRead > 0)
                {
                    // Each pass copies only the charsRead characters actually filled, so leftovers
                    // from a longer earlier chunk never leak in.
                    content = content + new string(szData, 0, charsRead);
                    result = content;
                    charsRead = sr.Read(szData, 0, 1024);
                }
                // If the reply is empty, the loop never runs and result keeps the caller's value
                // while the method still returns true.
                httpWebRequest.Abort();
                blo = true;
            }
            catch (Exception ex)
            {
                // ToString includes the exception type, message and stack trace, unlike
                // HttpWebRequestPost, which keeps only the message.
                message = ex.ToString();
                blo = false;
            }
            return blo;
        }

        /// <summary>
        /// Decides from the errors flag alone and ignores the certificate and chain arguments. Any
        /// error, such as RemoteCertificateNameMismatch, makes it return false, which aborts the
        /// handshake; GetRequestStream or GetResponse then throws WebException.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
