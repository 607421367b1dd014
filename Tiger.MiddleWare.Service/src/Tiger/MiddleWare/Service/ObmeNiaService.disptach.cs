/*
 * Holds the outcome of a relayed HTTP call, keyed by a caller-supplied GUID.
 * GAS_CommonMethod_HttpRequest stores each outcome in the shared dictionary
 * GlobalHelper.transfer_http_result, locking it on each add, and TransferQueues exposes that
 * dictionary. TrasferResp is a serializable code/response pair.
 */
using System;
using System.Web;
using ZaldeRix;
using Tiger.MiddleWare;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.Utility;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler;
using Tiger.NewHandler.Handler;
using System.Web.Script.Serialization;
using TigerData.Client.Model;
using LitJson;
namespace Tiger.MiddleWare.Service
{
    public class TrasferedRequest
    {
        /// <summary>
        /// GUID组成
        /// </summary>
        readonly string token;
        /// <summary>
        /// 请求状态: 1==> 准备响应中，  2 ==> 已经相应，  3==> 完成响应
        /// </summary>
        int code;
        /// <summary>
        /// 响应内容
        /// </summary>
        string response;
        /// <summary>
        /// Set once in the constructor from DateTime.Now (local time). GAS_CommonMethod_HttpRequest
        /// creates the entry after the HTTP call returns, so this records when the result was
        /// stored.
        /// </summary>
        readonly DateTime request_time;

        public TrasferedRequest(string token)
        {
            this.token = token;
            this.request_time = DateTime.Now;
        }

        /// <summary>
        /// GUID唯一键，在用户查询的时候需要发送该key的字符串状态
        /// </summary>
        public string Token
        {
            get { return token; }
        }
        /// <summary>
        /// 请求状态: 1==> 准备响应中，  2 ==> 已经相应，  3==> 完成响应
        /// </summary>
        public int Code
        {
            get { return code; }
            // GAS_CommonMethod_HttpRequest sets 1 after a GET or POST returns, and 2 for an
            // unknown method or an exception. In the 2 case, Response holds the error text.
            set { code = value; }
        }

        /// <summary>
        /// 请求响应内容
        /// </summary>
        public string Response
        {
            get { return response; }
            set { response = value; }
        }
        public DateTime RequestTime
        {
            get { return request_time; }
        }

        /// <summary>
        /// 请求状态（同 Code）
        /// </summary>
        public int state
        {
            // Alias over the same code field as Code, so writing either one changes both.
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 响应内容（同 Response）
        /// </summary>
        public string resp
        {
            get { return response; }
            set { response = value; }
        }

        /// <summary>
        /// 转交失败时的错误信息
        /// </summary>
        public string err { get; set; }
    }
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public struct TrasferResp
    {
        [System.Runtime.Serialization.DataMember]
        public int code { get; set;}
        [System.Runtime.Serialization.DataMember]
        public string resp { get; set; }
    }
}
