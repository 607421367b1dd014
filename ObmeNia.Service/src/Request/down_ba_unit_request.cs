/*
 * Builds a paged download package of the ba_unit table and returns it as JSON. A file already
 * found by getLastFile is returned at once. Otherwise checkFile decides whether to clear old files
 * and rebuild, or to return an empty DownFile that blocks updates. Each page of rows is written
 * through Utility.WriteData and listed in a navigation table, which is then written as page 0
 * before zipjson packages the directory.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class down_ba_unit_request : down_request, IRequest
    {
        public string Execute()
        {
            TigerResult<DownFile> result = null;
            DownFile downFile = null;
            int size = 10000, which_page = 1, total_page = 1;
            string msg = "";
            tb_name = "ba_unit";
            result = new TigerResult<DownFile>();
            result.Result = true;
            downFile = this.getLastFile(serial_no);
            if (downFile != null)
            {
                result.Data = downFile;
                return JsonConvert.SerializeObject(result);
            }

            // Serial number plus a timestamp, for example serial "A1" at 2024-01-02 03:04:05 gives
            // "A120240102030405"; the same msg goes to delFiles, WriteData and zipjson.
            msg = serial_no + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (this.checkFile(serial_no))
            {
                this.delFiles(msg, serial_no);
            }
            else
            {
                downFile = new DownFile();
                downFile.allow_updates = false;
                downFile.key = serial_no;
                downFile.path = "";
                downFile.filename = "";
                downFile.memo = "[]";
                result.Data = downFile;
                return JsonConvert.SerializeObject(result);
            }

            // Each row later holds a page file's name and the first and last version value of that
            // page.
            DataTable m_data = CreateNavigationTable();
            string sql = "select * from " + tb_name + " where 1=1 ";
            string orderby = "order by device_no,id";
            string conditionalSql = "";
            string field = "version";
            string count_sql = "";
            string total = "total";
            string path = "";
            // total_page starts at 1 so the first page is always read; after that it takes the
            // real page count from res.Total.
            while (which_page <= total_page)
            {
                try
                {
                    var res = DataService.GetDataForSql<DataTable>(this.dbHelper, sql, orderby, count_sql, total, field, conditionalSql.Split('&'), size, which_page);
                    if (res.Result)
                    {
                        string data = JsonConvert.SerializeObject(res.Data);
                        data = data.Replace("datetime", "date");
                        string res_json = Utility.Utility.WriteData(serial_no, writekey, serial_no, data, which_page, ref msg);
                        int data_count = res.Data.Rows.Count;
                        if (data_count > 0)
                        {
                            // res_json is cut after its last backslash, so "d:\out\p1.json" yields
                            // "p1.json"; empty pages get no navigation row.
                            m_data.Rows.Add(new object[] { res_json.Substring(res_json.LastIndexOf("\\") + 1), res.Data.Rows[0][field], res.Data.Rows[data_count - 1][field] });
                        }
                        // The directory of the last written page is what zipjson later packages.
                        path = res_json.Substring(0, res_json.LastIndexOf("\\"));
                        total_page = res.Total.TotalPage;
                    }
                    else
                    {
                        return JsonConvert.SerializeObject(res);
                    }
                }
                catch (Exception e)
                {
                    Logs.Error("生成下载数据出错", e.Message);
                    // Any exception stops paging at once and returns a hand-built failure JSON
                    // carrying the message.
                    return "{" + string.Format("\"result\":false,\"msg\":\"{0}\"", e.Message) + "}";
                }
                which_page++;
            }

            string write_msg = "";
            // The navigation table is written as page 0, and its return value and write_msg are
            // not checked.
            Utility.Utility.WriteData(serial_no, writekey, serial_no, JsonConvert.SerializeObject(m_data), 0, ref write_msg);

            result.Data = this.zipjson(path, msg, serial_no);
            if(result.Data.allow_updates)
            {
                return JsonConvert.SerializeObject(result);
            }

            // When updates are refused, memo is inserted as is as the files value.
            return $"{{\"allow_updates\":false,\"files\":{result.Data.memo}}}";
        }

        public string RequestName()
        {
            return "ba_unit";
        }
    }
}
