/*
 * Exports item rows to paged data files, optionally filtered by branch, and returns a JSON
 * description of the downloadable result. After validating branch_no, it reuses a file already
 * found by getLastFile, or stops early when checkFile fails. Otherwise it clears old files and
 * walks the key query page by page. For each page it loads detail rows for that page's keys,
 * writes them through Utility.WriteData and records a navigation row. Finally it writes the
 * navigation table and packages everything with zipjson.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class down_cls_item_request : down_request, IRequest
    {
        private string _branch_no;
        /// <summary>
        /// Optional filter; empty or "all" selects the unfiltered detail query.
        /// </summary>
        public string branch_no { 
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string Execute()
        {
            tb_name = "s2b8XU15YswiyK1hvgp(321728)";
            var result = new TigerResult<DownFile>();
            result.Result = true;
            // branch_no is concatenated into path, so it is trimmed and then refused if it holds
            // invalid file-name characters or ".."; for example "01/2" fails on '/'.
            if (!string.IsNullOrEmpty(branch_no))
            {
                branch_no = branch_no.Trim();
                if (branch_no.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || branch_no.Contains(".."))
                {
                    return "{" + string.Format("\"result\":false,\"msg\":\"{0}\"", "invalid branch_no") + "}";
                }
            }
            string path = "s2b8XU15YswiyK1hvgp(532026)" + branch_no + "s2b8XU15YswiyK1hvgp(532038)";
            // A file already found for this path is returned as-is, skipping all querying.
            DownFile downFile = getLastFile(path);
            if (downFile != null)
            {
                result.Data = downFile;
                return JsonConvert.SerializeObject(result);
            }
            // total starts at 10 only so the loop runs at least once; after page 1 it becomes the
            // reported page count, so a 3-page result runs pages 1 to 3.
            int page = 1, pageSize = 10, total = 10;
            string m_zipFile = path + DateTime.Now.ToString("yyyyMMddHHmmss");
            // When checkFile fails, the call still succeeds but returns a DownFile with
            // allow_updates false and an empty path and filename.
            if (!checkFile(path))
            {
                DownFile upFile = new DownFile();
                upFile.allow_updates = false;
                upFile.key = path;
                upFile.path = "";
                upFile.filename = "";
                upFile.memo = "s2b8XU15YswiyK1hvgp(531182)";
                DownFile cls_Item = upFile;
                result.Data = cls_Item;
                return JsonConvert.SerializeObject(result);
            }
            delFiles(m_zipFile, path);
            DataTable dt = CreateNavigationTable();
            string tables = "s2b8XU15YswiyK1hvgp(532052)";
            string fields = "s2b8XU15YswiyK1hvgp(532094)";
            string groups = "s2b8XU15YswiyK1hvgp(532398)";
            string key_column = "s2b8XU15YswiyK1hvgp(267856)";
            string tempWhere = "";
            string order = "skype,vendor,uu_itemtype,category,item_no";
            string filePath = "";
            while (page <= total)
            {
                try
                {
                    // Fetches one page of keys; groups is split on '&' into separate group
                    // entries.
                    var r = DataService.GetDataForSql<DataTable>(dbHelper, tables, fields, tempWhere, order, key_column, groups.Split(new char[] { '&' }), pageSize, page);
                    if (!r.Result)
                    {
                        return JsonConvert.SerializeObject(r);
                    }
                    string items = "";
                    foreach (DataRow row in r.Data.Rows)
                    {
                        if (items != "")
                        {
                            items = items + "s2b8XU15YswiyK1hvgp(44836)";
                        }
                        // Each key is quoted with single quotes doubled, so O'Neil becomes O''Neil
                        // inside the SQL list.
                        items = items + "s2b8XU15YswiyK1hvgp(267082)" + row[key_column].ToString().Trim().Replace("'", "''") + "s2b8XU15YswiyK1hvgp(267082)";
                    }
                    string sql = "";
                    if (string.IsNullOrEmpty(branch_no) || branch_no == "all")
                    {
                        sql = string.Concat(new string[] { "s2b8XU15YswiyK1hvgp(532500)", items, "s2b8XU15YswiyK1hvgp(532930)", items, "s2b8XU15YswiyK1hvgp(532986)" });
                    }
                    else
                    {
                        sql = "s2b8XU15YswiyK1hvgp(533048)" + branch_no.Replace("'", "''") + "s2b8XU15YswiyK1hvgp(533980)";
                        sql = string.Concat(new string[] { sql, "s2b8XU15YswiyK1hvgp(533990)", items, "s2b8XU15YswiyK1hvgp(534054)", items, "s2b8XU15YswiyK1hvgp(534114)" });
                    }
                    var detail = DataService.GetDataForSql<DataTable>(dbHelper, sql);
                    if (!detail.Result)
                    {
                        return JsonConvert.SerializeObject(detail);
                    }
                    string fileStr = JsonConvert.SerializeObject(detail.Data);
                    fileStr = fileStr.Replace("s2b8XU15YswiyK1hvgp(531528)", "s2b8XU15YswiyK1hvgp(531538)");
                    // m_zipFile is passed by ref, so WriteData can change the name later handed to
                    // zipjson.
                    string key = Utility.Utility.WriteData(serial_no, writekey, path, fileStr, page, ref m_zipFile);
                    int rc = r.Data.Rows.Count;
                    // An empty page adds no navigation row, because row 0 and row rc-1 would not
                    // exist. Otherwise the row holds the file part of key plus the page's first
                    // and last key values.
                    if (rc > 0)
                    {
                        dt.Rows.Add(key.Substring(key.LastIndexOf("s2b8XU15YswiyK1hvgp(270844)") + 1), r.Data.Rows[0][key_column], r.Data.Rows[rc - 1][key_column]);
                    }
                    // Only the last page's directory survives the loop and is used for zipping.
                    filePath = key.Substring(0, key.LastIndexOf("s2b8XU15YswiyK1hvgp(270844)"));
                    total = r.Total.TotalPage;
                }
                catch (Exception ex)
                {
                    // Any failure in a page stops the whole export; the exception message is
                    // placed directly into the JSON error text.
                    Logs.Error("siumit-error", ex.Message);
                    return "{" + string.Format("\"result\":false,\"msg\":\"{0}\"", ex.Message) + "}";
                }
                page++;
            }
            string navKey = "s2b8XU15YswiyK1hvgp(534230)";
            // The navigation table is written after all pages, using page number 0.
            Utility.Utility.WriteData(serial_no, writekey, path, JsonConvert.SerializeObject(dt), 0, ref navKey);
            result.Data = zipjson(filePath, m_zipFile, path);
            // A package that disallows updates becomes an error whose message is memo with
            // "@error__" in front.
            if (!result.Data.allow_updates)
            {
                return "{" + string.Format("\"result\":false,\"msg\":\"@error__{0}\"", result.Data.memo) + "}";
            }
            return JsonConvert.SerializeObject(result);
        }
        public string RequestName()
        {
            return "sql_cls_item";
        }
    }
}
