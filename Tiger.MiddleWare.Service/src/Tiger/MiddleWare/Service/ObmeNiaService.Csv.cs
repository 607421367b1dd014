/*
 * Exposes a POST endpoint that reads the request body as form-encoded text, takes the "cond",
 * "sql" and "count" values from it and passes them to GenerateCsv.Action, returning the resulting
 * bytes as the response stream. Any exception along the way is logged to the database and answered
 * with an empty stream.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.IO;
using System.Net.NetworkInformation;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler.Handler;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using System.Data.SqlClient;
using ObmeNia.Service;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Service.BLL.Wechat;
namespace Tiger.MiddleWare.Service
{
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 下载Csv文件[下载模式]
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        [OperationContract]
        [WebInvoke(UriTemplate = "GenerateCsvBySql", Method = "POST",RequestFormat=WebMessageFormat.Json,BodyStyle=WebMessageBodyStyle.Bare,ResponseFormat=WebMessageFormat.Json)]
        public Stream GenerateCsvBySql(Stream stream) {
            try
            {
                StreamReader sr = new StreamReader(stream);
                string json = sr.ReadToEnd();
                sr.Dispose();

                NameValueCollection requestbody;
                // The body is parsed as a query string, not JSON, so "sql=abc&count=5" yields keys
                // sql and count.
                requestbody = HttpUtility.ParseQueryString(json);

                string cond;
                // A key missing from the body falls back to an empty string, and a missing count
                // falls back to zero.
                if (requestbody.AllKeys.Contains("cond"))
                {
                    cond = requestbody["cond"];
                }
                else {
                    cond = "";
                } 
                string sql;
                if (requestbody.AllKeys.Contains("sql"))
                {
                    sql = requestbody["sql"];
                }
                else {
                    sql = "";
                }
                int count;
                if (requestbody.AllKeys.Contains("count")) {
                    // A non-numeric count makes int.Parse throw, which ends in the catch block.
                    count = int.Parse(requestbody["count"]);
                }
                else{
                    count = 0;
                }
            
           
                return new MemoryStream(new GenerateCsv().Action(cond, sql,count));
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("WebObmeNiaService", e.Message);
                // Callers see a zero-length body on failure instead of a fault message.
                return new MemoryStream(new byte[0]);
            }
        }
    }
}
