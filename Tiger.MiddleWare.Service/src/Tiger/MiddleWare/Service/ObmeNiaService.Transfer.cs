/*
 * transfer_http and get_transfer_http_result form a submit-then-poll relay. transfer_http copies
 * url, body, contentType and method from the posted body into a TrasferRequest tagged with a fresh
 * GUID, starts request.Run on a new thread and returns the GUID at once as UTF-8 text. The caller
 * polls get_transfer_http_result with that GUID as the token, and the entry is looked up in the
 * shared GlobalHelper.transfer_http_result dictionary under a lock. A state of 0 is left in place
 * for later polls; any other state is returned once and then removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.ServiceModel.Activation;
using System.Collections.Specialized;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.IO;
using ZaldeRix;
using System.Threading;
using Newtonsoft.Json;
using System.Data;
using Tiger.NewHandler;
using Tiger.Utility;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service
{
    public partial class ObmeNiaService
    {
        [OperationContract]
        [WebInvoke(Method = "POST",
               RequestFormat = WebMessageFormat.Json,
               ResponseFormat = WebMessageFormat.Json,
               BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "transfer_http")]
        public Stream transfer_http(Stream stream)
        {
            TrasferRequest request = new TrasferRequest();
            // The GUID is set before the try, so both the catch block and the final return can use
            // it even when reading fails. The "N" format gives 32 hex digits with no hyphens.
            request.guid = Guid.NewGuid().ToString("N");
            try
            {
                string json = "";
                using (StreamReader read = new StreamReader(stream))
                {
                    json = read.ReadToEnd();
                }
                NameValueCollection postBody = AndroidTools.GetPostBody(json);
                GlobalHelper._Global.P_LocalLogError("transfer_http", json);


                request.method = "";
                request.url = "";
                request.body = "";
                request.contentType = "";
                if (postBody.AllKeys.Contains("url"))
                {
                    request.url =Uri.UnescapeDataString(postBody["url"]);
                }
                if (postBody.AllKeys.Contains("body"))
                {
                    request.body = postBody["body"];
                }
                if (postBody.AllKeys.Contains("contentType"))
                {
                    request.contentType = postBody["contentType"];
                }
                if (postBody.AllKeys.Contains("method"))
                {
                    request.method = postBody["method"];
                }

                // The transfer runs on its own thread, so this response does not wait for it to
                // finish.
                Thread x = new Thread(new ThreadStart(request.Run));
                x.Start();

            }
            catch (Exception ex)
            {

                GlobalHelper._Global.P_LocalLogError("transfer_http",ex.ToString());
                // A failed submission is stored under the same GUID with state 2 and the exception
                // text, so polling reports an error instead of not-found.
                lock (GlobalHelper.transfer_http_result)
                    GlobalHelper.transfer_http_result.Add(request.guid, new TrasferedRequest(request.guid) { state = 2, err = ex.ToString() });
            }
            // The GUID is returned on both the success and the failure paths.
            return new MemoryStream(Encoding.UTF8.GetBytes(request.guid));
        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_transfer_http_result?token={token}",
           BodyStyle = WebMessageBodyStyle.Bare,
           ResponseFormat = WebMessageFormat.Json)]
        public TrasferResp get_transfer_http_result(string token)
        {
            try
            {
                // The lookup, the read and the removal all happen under one lock, so two polls
                // cannot both see and remove the same final entry.
                lock (GlobalHelper.transfer_http_result)
                {
                    if (GlobalHelper.transfer_http_result.ContainsKey(token))
                    {
                        TrasferedRequest tr = GlobalHelper.transfer_http_result[token];
                        TrasferResp resp = default(TrasferResp);
                        resp.code = tr.state;
                        resp.resp = tr.resp;
                        // A state of 0 keeps the entry so it can be polled again. A nonzero state
                        // is final: it is logged and removed, so a second poll with the same token
                        // gets code 3.
                        if (tr.state != 0)
                        {
                            GlobalHelper._Global.P_LocalLogError("get_transfer_http_result", JsonConvert.SerializeObject(tr));
                            GlobalHelper.transfer_http_result.Remove(token);
                        }
                        return resp;
                    }
                    else
                    {
                        TrasferResp resp = default(TrasferResp);
                        // Code 3 means the token is not in the dictionary, either because it was
                        // never issued or because its final result was already taken.
                        resp.code = 3;
                        return resp;
                    }
                }

            }
            catch (Exception ex)
            {
                TrasferResp resp = default(TrasferResp);
                GlobalHelper._Global.P_LocalLogError("get_transfer_http_result",ex.ToString());
                // An exception here returns code 2, the same code used for a failed submission,
                // together with the exception message.
                resp.code = 2;
                resp.resp = ex.Message;
                return resp;
            }
        }

    }
}
