/*
 * Builds the download package of item data (ba_item) for one branch and returns it as JSON. An
 * already available file from getLastFile is returned at once. Otherwise the code reads the table
 * in pages of 10000 rows and writes each page to a file through WriteData. It then writes a
 * navigation file that maps each page file to its first and last item_no, and zips the files with
 * zipjson. Failures come back as hand-built strings with Data, msg and Result fields.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{


    /// <summary>
    /// Request handler that builds a branch's item data download. branch_no must be set before
    /// Execute is called.
    /// </summary>
    public class down_ba_item_request : down_request, IRequest
    {

        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 执行
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            if (!IsValidBranchNo(branch_no))
            {
                return "{" + string.Format("'Data':[],'msg':'{0}','Result':false", "门店编号无效") + "}";
            }
            //表格名称
            tb_name = "ba_item";
            //获取下载文件位置（存放为对应门店）
            string file = branch_no + "\\分柜商品资料";
            TigerResult<DownFile> data = new TigerResult<DownFile>();
            data.Result = true;
            //获取文件列表
            DownFile fl = getLastFile(file);
            if (fl != null)
            {
                data.Data = fl;
                return JsonConvert.SerializeObject(data);
            }
            int n = 1;
            int pg = 10000;
            int pages = 1;
            // The minute stamp is appended straight after the folder text with no separator.
            // WriteData may change this name by ref, and zipjson receives the final value.
            string filer = file + DateTime.Now.ToString("yyyy_MM_dd_HH_mm");
            // When checkFile refuses, the reply still has Result true, but allow_updates is false
            // and a "being generated" memo tells the client to retry.
            if (!checkFile(file))
            {
                data.Data = new DownFile
                {
                    allow_updates = false,
                    key = file,
                    path = "",
                    filename = "",
                    memo = "文件正在生成中，请稍后再试"
                };
                return JsonConvert.SerializeObject(data);
            }
            delFiles(filer, file);

            DataTable dt = CreateNavigationTable();
            string item_no = "";
            // These key column names are split on '&' and passed to the paging query.
            string cols = "item_no&item_name";
            string sql = "select * from " + tb_name + " ";

            // An empty branch or "0000" reads the whole table. Any other branch filters by
            // branch_no, with single quotes doubled so the value stays inside the SQL literal.
            if (!string.IsNullOrEmpty(branch_no) && branch_no != "0000")
            {
                cols = "branch_no&item_no";
                sql = "select * from ba_item where branch_no='" + branch_no.Replace("'", "''") + "'";
            }

            string ums = "item_no";
            string item_name = "";
            string bi_no = "item_no";
            string dir = "";
            TigerResult<DataTable> lres = null;
            // pages starts at 1 so the first query always runs. After each page it is reset from
            // the query's TotalPage.
            while (n <= pages)
            {
                try
                {
                    //分页查询资料
                    lres = DataService.GetDataForSql<DataTable>(dbHelper, sql, item_no, item_name, bi_no, ums, cols.Split(new char[] { '&' }), pg, n);
                    if (!lres.Result)
                    {
                        return JsonConvert.SerializeObject(lres);
                    }

                    string fids = JsonConvert.SerializeObject(lres.Data);
                    // The pattern matches whole JSON string literals, escapes included, as well as
                    // bare null. Strings pass unchanged and only a bare null becomes "", so text
                    // such as "null" inside a value is kept.
                    fids = Regex.Replace(fids, @"""(?:[^""\\]|\\.)*""|null", m => m.Value == "null" ? "\"\"" : m.Value);

                    //生成下载文件
                    string last_file = Utility.Utility.WriteData(serial_no, writekey, file, fids, n, ref filer);

                    int count = lres.Data.Rows.Count;
                    if (count > 0)
                    {
                        // Pages with no rows add no navigation entry.
                        dt.Rows.Add(last_file.Substring(last_file.LastIndexOf("\\") + 1), lres.Data.Rows[0]["item_no"], lres.Data.Rows[count - 1]["item_no"]);
                    }
                    // The folder of the last written page is what gets zipped.
                    dir = last_file.Substring(0, last_file.LastIndexOf("\\"));
                    pages = lres.Total.TotalPage;
                }
                catch (Exception exp)
                {
                    Logs.Error("分页读取数据", exp.Message);
                    return "{" + string.Format("'Data':[],'msg':'{0}','Result':false", exp.Message) + "}";
                }

                n++;
            }

            string nav_name = "navigation";
            // The navigation file is written with page index 0 and the name "navigation".
            Utility.Utility.WriteData(serial_no, writekey, file, JsonConvert.SerializeObject(dt), 0, ref nav_name);

            data.Data = zipjson(dir, filer, file);

            if (!data.Data.allow_updates)
            {
                return "{" + string.Format("'Data':[],'msg':'{0}','Result':false", data.Data.memo) + "}";
            }
            return JsonConvert.SerializeObject(data);
        }

        public string RequestName()
        {
            return "down_ba_item";
        }

        /// <summary>
        /// 门店编号只能作为单个目录名
        /// </summary>
        private static bool IsValidBranchNo(string value)
        {
            // Empty is allowed here and means the whole-table query below.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // Rejects names made only of dots, such as "..", and any character that is invalid in
            // a file name, so the branch stays a single directory level.
            return value.Trim('.').Length > 0 && value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
