using System;
using System.IO;
using System.Net;
using System.Text;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 转交的HTTP请求：在后台线程中发出，结果按 guid 存入 GlobalHelper.transfer_http_result
    /// （state 2 为已响应，resp 为响应内容；失败时 err 为异常）。
    /// </summary>
    public class TrasferRequest
    {
        public string guid;
        public string method;
        public string url;
        public string body;
        public string contentType;

        /// <summary>
        /// 发出请求并保存结果
        /// </summary>
        public void Run()
        {
            TrasferedRequest result = new TrasferedRequest(guid);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = string.IsNullOrEmpty(method) ? "GET" : method;
                if (string.IsNullOrEmpty(contentType) == false)
                {
                    request.ContentType = contentType;
                }
                if (string.IsNullOrEmpty(body) == false && request.Method != "GET")
                {
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result.resp = reader.ReadToEnd();
                }
                result.state = 2;
            }
            catch (Exception ex)
            {
                result.state = 2;
                result.err = ex.ToString();
            }
            lock (GlobalHelper.transfer_http_result)
            {
                GlobalHelper.transfer_http_result[guid] = result;
            }
        }
    }
}
