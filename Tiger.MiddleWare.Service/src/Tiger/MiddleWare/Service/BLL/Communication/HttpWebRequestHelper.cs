/*
 * Sends a text body over HTTP without blocking and reports the outcome to a callback that takes
 * the input, the response text, an exception and a state object. SendHttpRequestAsync checks its
 * arguments and builds the request with GetWebRequest. It bundles everything into a
 * TigerCallbackParam and starts the request stream. AsyncWriteRequestStream writes the body and
 * starts the response, and GetResponseCallback reads it and calls the callback. AbortOnTimeout
 * guards each asynchronous step with the request's Timeout.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.CompilerServices;
using System.Threading;
using Tiger.MobileReport.ClientModels;
using ZaldeRix;
namespace Tiger.MiddleWare.Service.BLL.Communication
{
    public class HttpWebRequestHelper
    {
        /// <summary>
        /// Registers a one-time wait on the operation's handle. If the handle isn't signaled within
        /// timeout ms, the request passed as state is aborted, so the pending End call fails and
        /// its catch hands the error to the callback.
        /// </summary>
        private static void AbortOnTimeout(IAsyncResult result, WebRequest request, int timeout)
        {
            ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, (s, timedOut) =>
            {
                if (timedOut) ((WebRequest)s).Abort();
            }, request, timeout, true);
        }
        /// <summary>
        /// Returns once the request stream has been asked for, and results arrive later through the
        /// callback. An empty url is rejected like a null one, but an empty input is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendHttpRequestAsync(string url, string input, Action<string, string, Exception, object> callback, object state)
        {
            // Setup failures, including the argument checks below, are written to the database
            // log and, when a callback was given, also passed to it as the exception.
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    throw new ArgumentNullException(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(30808));
                }
                if (input == null)
                {
                    throw new ArgumentNullException(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(687980));
                }
                if (callback == null)
                {
                    throw new ArgumentNullException(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788518));
                }
                HttpWebRequest request = GetWebRequest(url, zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788538));
                // The timeout of 30000 ms, which is 30 seconds, covers only synchronous calls; for
                // the Begin/End calls used here it is enforced by aborting the request.
                request.Timeout = 30000;

                // Later steps receive only this object, through AsyncState, so it must hold the
                // callback, input, state and request.
                TigerCallbackParam param = new TigerCallbackParam()
                {
                    Callback = callback,
                    InputData = input,
                    State = state,
                    Request = request,
                };
                // The same timeout is applied again to the response wait, so each step gets its
                // own 30 s window: up to about 60 s in all.
                AbortOnTimeout(request.BeginGetRequestStream(AsyncWriteRequestStream ,param), request, request.Timeout);
            }
            catch (Exception ex)
            {
                // The message is the text from HoWxXgoKb(788550) followed by ex.Message.
                GlobalHelper._Global.WriterErrorLogToDataBase(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(5458), zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788550) + ex.Message);
                if (callback != null)
                {
                    // An empty string stands in for the response text when setup fails.
                    callback(input, "", ex, state);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AsyncWriteRequestStream(object ar)
        {
            // Read before the try so that the catch can still reach the callback.
            var param = (TigerCallbackParam)((IAsyncResult)ar).AsyncState;
            try
            {
                // Disposing the writer closes the request stream, which has to happen before
                // BeginGetResponse so the whole body is sent.
                using (BinaryWriter writer = new BinaryWriter(((HttpWebRequest)param.Request).EndGetRequestStream((IAsyncResult)ar)))
                {
                    // The input is sent as UTF-8, so ASCII text goes out unchanged and other
                    // characters, such as Chinese, are kept.
                    writer.Write(Encoding.UTF8.GetBytes(param.InputData.ToString()));
                }
                AbortOnTimeout(((HttpWebRequest)param.Request).BeginGetResponse(GetResponseCallback, param),
                    (HttpWebRequest)param.Request, ((HttpWebRequest)param.Request).Timeout);
            }
            catch (Exception ex)
            {
                // Failures here go only to the callback and are not written to the database log.
                param.Callback(param.InputData.ToString(), "", ex, param.State);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetResponseCallback(object ar)
        {
            ActionBase model = null;
            Encoding ecode = null;
            string json = null;
            var param = (TigerCallbackParam)((IAsyncResult)ar).AsyncState;
            try
            {
                // 获取请求回应
                using (HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)param.Request).EndGetResponse((IAsyncResult)ar))
                {
                    // When the content type contains the text from HoWxXgoKb(788582), the body is
                    // deserialized into ActionBase. The callback then gets that model as its last
                    // argument in place of the caller's state, with the text from
                    // HoWxXgoKb(788626) as the response string.
                    if (response.ContentType.Contains(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788582)))
                    {
                        model = JsonTools.ByteToObject<ActionBase>(GetResponseAsByte(response), false);
                        param.Callback(param.InputData.ToString(), zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788626), null, model);
                    }
                    else
                    {
                        // An unknown or empty CharacterSet makes GetEncoding throw, which the
                        // catch passes to the callback.
                        ecode = Encoding.GetEncoding(response.CharacterSet);

                        json = GetResponseAsString(response, ecode);
                        param.Callback(param.InputData.ToString(), json, null, param.State);
                    }
                    response.Close();
                }
                // The request is aborted only after the callback has already run for the response.
                if (param.Request != null)
                {
                    ((HttpWebRequest)param.Request).Abort();
                }
            }
            catch (Exception ex)
            {
                // If the callback itself throws inside the try, it is called a second time here
                // with that exception.
                param.Callback(param.InputData.ToString(), "", ex, param.State);
            }

        }
        /// <summary>
        /// 获取默认的请求对象
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Every request built here turns off Expect: 100-continue, so the body is sent without
            // waiting for a 100 reply. It also has keep-alive off and no proxy.
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            req.ContentType = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(34402);
            req.ServicePoint.Expect100Continue = false;
            req.Method = method;
            req.KeepAlive = false;    //适当的keepalive可以提高连接的效率
            req.Proxy = null;
            return req;
        }

        /// <summary>
        /// 获取请求的内容（注：使用前需引入System.IO命名空间）
        /// </summary>
        /// <param name="rsp">请求对象</param>
        /// <param name="encoding">返回内容的编码</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Declared outside the try so the finally can close whatever was opened.
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                // The text is read before the finally runs. The finally closes the reader, the
                // stream and the caller's response, so the response can't be read again.
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (stream != null)
                {
                    stream.Close();
                }

                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }
        /// <summary>
        /// 获取请求的内容
        /// </summary>
        /// <param name="rsp"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetResponseAsByte(HttpWebResponse rsp)
        {
            try
            {
                // Uses the same content-type check as GetResponseCallback, and only matching
                // responses return bytes.
                if (rsp.ContentType.Contains(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(788582)))
                {
                    using (var stream = rsp.GetResponseStream())
                    {
                        // Copies in 2048-byte chunks until Read returns 0. For example, a
                        // 5000-byte body is read as 2048, 2048, 904 and then 0.
                        byte[] buffer = new byte[2048];
                        int n = 0;
                        using (var outputstream = new MemoryStream())
                        {
                            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                outputstream.Write(buffer, 0, n);
                            }
                            return outputstream.ToArray();
                        }
                    }
                }
                else
                {
                    // For any other content type, the decoded body becomes the message of a thrown
                    // Exception and nothing is returned.
                    Encoding ecode = Encoding.GetEncoding(rsp.CharacterSet);
                    string json = GetResponseAsString(rsp, ecode);
                    throw new Exception(json);
                }
            }
            finally
            {
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }
        /// <summary>
        /// Carries one request's context through AsyncState. InputData and Request are typed object
        /// and are cast back at each use.
        /// </summary>
        private class TigerCallbackParam
        {
            public object InputData { get; set; }
            public Action<string, string, Exception, object> Callback { get; set; }
            public object State { get; set; }
            public object Request { get; set; }
        }
    }
}
