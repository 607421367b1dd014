/*
 * Builds a downloadable file of enabled brand rows. Execute returns the file from getLastFile when
 * there is one, and returns a non-updating DownFile when checkFile is false. Otherwise it clears
 * older files, queries the table, adds a pinyin field to each row, writes the JSON with
 * Utility.WriteData and packages it with zipjson.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using System.Data;
using Globals.Result;
using ObmeNia.Service.Utility;
using System.ServiceModel;
using System.ServiceModel.Web;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.Request
{
    public class down_ba_brand_request : down_request, IRequest
    {
        public string Execute()
        {
            tb_name = "ba_brand";
            TigerResult<DownFile> result = new TigerResult<DownFile>();
            result.Result = true;

            DownFile f = getLastFile("ba_brand");
            if (f != null)
            {
                result.Data = f;
                return JsonConvert.SerializeObject(result);
            }

            int page = 1;
            int pagesize = 10000;
            // The key is the table name plus a 14-digit local timestamp. WriteData takes it by
            // ref, so zipjson gets whatever value WriteData leaves in it.
            string basekey = "ba_brand" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (!checkFile("ba_brand"))
            {
                f = new DownFile()
                {
                    allow_updates = false,
                    key = "ba_brand",
                    path = "",
                    filename = "",
                    memo = "最新"
                };
                result.Data = f;
                return JsonConvert.SerializeObject(result);
            }
            delFiles(basekey, "ba_brand");

            CreateNavigationTable();

            string table = "[" + tb_name + "]";
            string sql = "*";
            // This extra filter limits the query to rows with enable=1. Because where is empty,
            // its Split yields a single empty string.
            string fileds = " and enable=1 ";
            string orderby = "";
            string groupby = "";
            string where = "";
            string tb_json = "";

            try
            {
                // Only the first page is requested, at most 10000 rows.
                TigerResult<DataTable> cates = DataService.GetDataForSql<DataTable>(dbHelper, table, sql, orderby, groupby, fileds, where.Split('&'), pagesize, page);
                if (!cates.Result) return JsonConvert.SerializeObject(cates);
                foreach (DataRow dr in cates.Data.Rows)
                {
                    // brand_pym is overwritten on each row from the name column before
                    // serialization.
                    dr["brand_pym"] = PymUtility.GetPYString(dr["name"].ToString());
                }

                tb_json = JsonConvert.SerializeObject(cates.Data);
                tb_json = tb_json.Replace("\\r\\n", "\r\n");
                string json = Utility.Utility.WriteData(serial_no, writekey, "ba_brand", tb_json, page, ref basekey);
                // Text from the last marker onward is dropped. If the marker is missing,
                // LastIndexOf returns -1, Substring throws, and the catch below reports the error.
                tb_json = json.Substring(0, json.LastIndexOf("|///json_body///|"));
                int totalpage = cates.Total.TotalPage;
            }
            catch (Exception ex)
            {
                Logs.Error("下载数据异常:", ex.Message);
                return string.Format("{{\"result\": 0,\"message\": \"{0}\"}}", ex.Message);
            }

            result.Data = zipjson(tb_json, basekey, "ba_brand");
            // zipjson signals failure through allow_updates and puts the reason in memo.
            if (!result.Data.allow_updates)
            {
                return string.Format("{{\"result\": 0,\"message\": \"{0}\"}}", result.Data.memo);
            }
            return JsonConvert.SerializeObject(result);
        }


        public string RequestName()
        {
            return "ba_brand";
        }
    }
}
