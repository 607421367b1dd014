/*
 * Sends a form-encoded POST whose UTF-8 body is the given string, and reports the outcome through
 * a caller-supplied callback without blocking the caller. The work runs as a chain of callbacks:
 * SendHttpRequestAsync starts the request-stream step, AsyncWriteRequestStream writes the body and
 * starts the response step, and GetResponseCallback reads the reply as bytes or text. One
 * MyCallbackParam travels through every step as the async state. Each step is guarded by
 * AbortOnTimeout, which aborts the request if that step does not finish in time. The failure then
 * reaches the callback as an exception.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
namespace Globals
{
    public class HttpWebRequestHelper{

        /// <summary>
        /// Holds everything later steps need. The steps receive nothing else, so the request and
        /// callback must be stored here before the first Begin call.
        /// </summary>
        private class MyCallbackParam
        {
            public object InputData;
            public Action<string, string, Exception, object> Callback;
            public object State;
            public object Request;

            
        }      

        /// <summary>
        /// Waits on the operation's handle on a thread-pool thread and calls Abort if the handle is
        /// not signalled within timeout milliseconds. The pending End call then throws, and the
        /// catch in the step's callback reports that exception.
        /// </summary>
        private static void AbortOnTimeout(IAsyncResult result, WebRequest request, int timeout)
        {
            ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, (s, timedOut) =>
            {
                if (timedOut) ((WebRequest)s).Abort();
            }, request, timeout, true);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        public static void SendHttpRequestAsync(string url, string input, Action<string, string, Exception, object> callback, object state)
        {
            // These checks throw on the caller's thread before any network work starts. An empty
            // url also counts as missing, but an empty input is allowed and sends an empty body.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
            HttpWebRequest req = GetWebRequest(url, "POST");
            
            // Timeout governs only synchronous calls; for the Begin/End pair used here the same
            // 4000 milliseconds are enforced by aborting the request.
            req.Timeout = 4000;

            var param = new MyCallbackParam
            {
                Callback = callback,
                InputData = input,
                State = state,
                Request = req,
            };
            // Each stage gets its own 4000 ms watchdog. For example, if the body write takes 3000
            // ms, the response still gets a further 4000 ms.
            AbortOnTimeout(req.BeginGetRequestStream(AsyncWriteRequestStream, param), req, req.Timeout);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        private static void AsyncWriteRequestStream(object ar)
        {
            var param = (MyCallbackParam)((IAsyncResult)ar).AsyncState;
            try
            {
                // Disposing the writer closes the request stream, and that has to happen before
                // BeginGetResponse is called.
                using (var rsw = new BinaryWriter(((WebRequest)param.Request).EndGetRequestStream((IAsyncResult)ar)))
                {
                    // Bytes come from UTF-8, so form-encoded (ASCII) input goes out unchanged and
                    // other characters, such as Chinese, are kept.
                    rsw.Write(Encoding.UTF8.GetBytes((string)param.InputData));
                }
                AbortOnTimeout(((WebRequest)param.Request).BeginGetResponse(new AsyncCallback(GetResponseCallback), param),
                    (WebRequest)param.Request, ((WebRequest)param.Request).Timeout);
            }
            catch (Exception ex)
            {
                // Failures are reported with an empty response string and the exception. The state
                // passed in is returned unchanged.
                param.Callback((string)param.InputData, "", ex, param.State);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        private static void GetResponseCallback(object ar)
        {
            var param = (MyCallbackParam)((IAsyncResult)ar).AsyncState;
            byte[] RspBytes;
            try
            {
                var rsp = (HttpWebResponse)((WebRequest)param.Request).EndGetResponse((IAsyncResult)ar);
                try
                {
                    var contentType = rsp.ContentType;
                    Encoding encoding;                    
                    // The branch is chosen by a substring match. A type such as "image/png" takes
                    // the byte path, while "text/html; charset=utf-8" is decoded as text.
                    if (contentType.Contains("image"))
                    {
                        RspBytes = GetResponseAsByte(rsp);
                        // For images the second argument is the fixed text "200", and the fourth
                        // argument carries the bytes in place of the caller's state.
                        param.Callback((string)param.InputData, "200", null, RspBytes);
                    }
                    else
                    {
                        // The encoding name comes from the response's charset. A name that
                        // Encoding does not recognise throws, and the catch below reports it.
                        encoding = Encoding.GetEncoding(rsp.CharacterSet);
                        var dataString = GetResponseAsString(rsp, encoding);
						param.Callback((string)param.InputData, dataString, null, param.State);
                    }                        
                }
                finally
                {
                    // Runs on every path, including when the callback itself throws.
                    if (rsp != null) rsp.Close();                    
                }
            }
            catch (Exception ex)
            {
                // Reaches here for aborts by the watchdog, for WebException on HTTP error
                // statuses, and for any failure while reading.
                param.Callback((string)param.InputData, "", ex, param.State);
            }
        }
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            // The cast assumes an http or https URL, because WebRequest.Create returns other
            // request types for other schemes.
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.ContentType = "application/x-www-form-urlencoded";
            // Sends the body immediately without waiting for a 100-Continue reply. This setting
            // lives on the ServicePoint, so it affects every request to the same host.
            req.ServicePoint.Expect100Continue = false;
            req.Method = method;
            req.KeepAlive = true;
            return req;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;
			
            try
            {
                // 以字符流的方式读取HTTP响应    
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }finally
            {
                // 释放资源    
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                // The response is closed here as well, so callers must not use it after this
                // method returns.
                if (rsp != null) rsp.Close();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]		
        public static byte[] GetResponseAsByte(HttpWebResponse rsp)
        {
            Stream stream = null;
            // Only image content types are read as bytes. Any other type is read as text and
            // thrown as an Exception with that text as its message.
            if (rsp.ContentType.Contains("image"))
            {
                try
                {
                    stream = rsp.GetResponseStream();
                    byte[] bytes = new byte[2048];
                    int size = 0;
                    using (var ms = new MemoryStream())
                    {
                        // Copies in 2048-byte chunks until Read returns 0. For example, a
                        // 5000-byte body arrives as 2048, 2048 and 904 bytes.
                        while ((size = stream.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, size);
                        }
                        return ms.ToArray();
                    }
                }
                finally
                {
                    if (stream != null) stream.Close();
                }
            }
            else
            {
                var encoding = Encoding.GetEncoding(rsp.CharacterSet);
                throw new Exception(GetResponseAsString(rsp, encoding));
            }
            
        }
    }
}
