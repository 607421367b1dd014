/*
 * Answers a typed system request, and only type "5" is handled. For that type it reads the
 * published update version for the version type given in data from v_be_server and reports it as
 * JSON. A missing type or data, a query failure and any other type each return a failed result
 * with an error key.
 */
using System;
using System.Linq;
using Globals.Result;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ObmeNia.Service;

namespace ObmeNia.Service.Request
{
    public class system_centrer_request : base_request,InterFace.IRequest
    {
        public string type { get;set;}
        public string data { get;set;}

        public string Execute()
        {
            string sqlStr = "";

            if(string.IsNullOrEmpty(type))
            {
                return JsonConvert.SerializeObject(new TigerResult<string>(false, "请求类型不能为空") { ErrKey = "ParamError" });
            }
            else if (type == "5")
            {
                if(string.IsNullOrEmpty(data))
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "请求数据不能为空") { ErrKey = "ParamError" });
                }
                else
                {
                    //获取中心服务器发布项目
                    sqlStr = string.Format("select upd_ver from v_be_server where ver_type = '{0}'",data.Replace("'", "''"));
                }
                // This is reached only with a non-empty data value, because the empty case has
                // already returned above.
                var result = Utility.DataService.GetDataForSql<DataTable>(dbHelper, sqlStr);
                if (result.Result)
                {
                    // Only the first row is read. No row, or "#", means no pending update
                    // and gives a success with an empty payload.
                    if (result.Data.Rows.Count == 0 || result.Data.Rows[0]["upd_ver"].ToString()== "#")
                    {
                        return JsonConvert.SerializeObject(new TigerResult<string>(""));
                    }
                    else
                    {
                        // A pending version is returned as a failed result, and the version string
                        // is carried in the message rather than in the data.
                        return JsonConvert.SerializeObject(new TigerResult<string>(false, result.Data.Rows[0]["upd_ver"].ToString()));
                    }
                }
                else
                {
                    // On a query failure, the data layer's message and error key are passed
                    // through unchanged.
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, result.ErrMessage) { ErrKey = result.ErrKey });
                }
            }
            else
            {
                return JsonConvert.SerializeObject(new TigerResult<string>(false, "未知请求") { ErrKey = "IlIlIlIIllIllII" });
            }
        }

        public string RequestName()
        {
            return "system_centrer_request";
        }
    }
}
