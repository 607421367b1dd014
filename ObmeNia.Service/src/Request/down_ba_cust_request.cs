/*
 * Builds the download package for the ba_cust table. A file found by getLastFile is returned at
 * once. If checkFile fails, the result is marked as not updatable. Otherwise older files are
 * removed and the table is read 10000 rows per page, newest ba_cust_id first. Each page is written
 * through Utility.WriteData, and the last page's content goes to zipjson to build the final
 * result. Failures come back as plain strings starting with "error:" instead of JSON.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using System.IO.Compression;
using System.Text.RegularExpressions;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class down_ba_cust_request : down_request, IRequest
    {

        public string Execute()
        {
            string where, updates, filename, order_by, base_sql, fields, order, zips = "";
            TigerResult<ObmeNia.Service.Models.DownFile> result;
            int page, pagesize, total_page;

            tb_name = "ba_cust";
            string filePath = tb_name;

            result = new TigerResult<ObmeNia.Service.Models.DownFile>();
            result.Result = true;

            // A package that already exists skips all further work, so no new timestamped name is
            // made.
            var lastdown = getLastFile(filePath);
            if (lastdown != null)
            {
                result.Data = lastdown;
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }

            page = 1;
            pagesize = 10000;
            total_page = 1;
            // The name is the table name plus 14 timestamp digits. WriteData gets it by ref and
            // may change it.
            filename = filePath + DateTime.Now.ToString("yyyyMMddHHmmss");

            if (!checkFile(filePath))
            {
                ObmeNia.Service.Models.DownFile dlr = new ObmeNia.Service.Models.DownFile()
                { allow_updates = false, key = filePath, path = "", filename = "", memo = "" };
                result.Data = dlr;
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }

            delFiles(filename, filePath);

            order_by = "order by " + tb_name + ".ba_cust_id desc ";
            base_sql = "select * from ba_cust";
            fields = "*";
            order = "ba_cust_id";
            where = "";
            updates = "upd_datetime";

            // total_page starts at 1, so at least one page is read. After each read it is replaced
            // by the reported page count, so a count of 3 fetches pages 1 to 3.
            for (; page <= total_page; page++)
            {
                string retstr;
                try
                {
                    TigerResult<DataTable> data = DataService.GetDataForSql<DataTable>(dbHelper,
                   order_by, base_sql, where, updates, order, fields.Split('&'), pagesize, page);
                    if (!data.Result)
                    {
                        // A failed query returns the query's own result JSON, not the DownFile
                        // wrapper.
                        return Newtonsoft.Json.JsonConvert.SerializeObject(data);
                    }
                    retstr = Newtonsoft.Json.JsonConvert.SerializeObject(data.Data);
                    // Every JSON null value outside string values is replaced, so JSON nulls reach
                    // devices as empty strings.
                    retstr = Regex.Replace(retstr, @"""(?:[^""\\]|\\.)*""|null", m => m.Value == "null" ? "\"\"" : m.Value);

                    string zipcontent = Utility.Utility.WriteData(serial_no, writekey, filePath, retstr, page, ref filename);
                    // zips is replaced on every page, so only the last page's text before the
                    // final "<shorkeytoeof>" reaches zipjson. If the marker is missing,
                    // LastIndexOf gives -1 and Substring throws, which the catch below turns into
                    // an error string.
                    zips = zipcontent.Substring(0, zipcontent.LastIndexOf("<shorkeytoeof>"));
                    total_page = data.Total.TotalPage;
                }
                catch (Exception e)
                {
                    ObmeNia.Service.Tool.Logs.Error("获取下载数据错误", e.Message);
                    retstr = string.Format("error:下载数据错误,请检查参数和数据库日志..{0}", e.Message);
                    return retstr;
                }
            }

            result.Data = zipjson(zips, filename, filePath);
            // When zipjson reports allow_updates false, its memo becomes the error text.
            if (!result.Data.allow_updates)
            {
                return string.Format("error:{0}", result.Data.memo);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }


        public string RequestName()
        {
            return "basalias";
        }


    }
}
