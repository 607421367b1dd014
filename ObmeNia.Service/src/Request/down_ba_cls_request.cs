/*
 * Exports the ba_cls responses table as paged JSON files for download, returning an existing file
 * instead when getLastFile finds one. Otherwise checkFile must pass before delFiles clears older
 * output. The table is then read page by page through DataService, each page is written by
 * Utility.WriteData, and a navigation table records each file's first and last index_no. That
 * table is written last, zipjson packages the folder, and its allow_updates flag decides between
 * success and failure JSON.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Globals.Result;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;
using _Logs = ObmeNia.Service.Tool.Logs;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using System.Data;
using Newtonsoft.Json;
using System.Drawing.Imaging;

namespace ObmeNia.Service.Request
{
    public class down_ba_cls_request : down_request, IRequest
    {
        public string Execute()
        {
            tb_name = "ba_cls";
            TigerResult<DownFile> result = new TigerResult<DownFile>();
            result.Result = true;

            string filekey = "ba";
            DownFile downfile = getLastFile(filekey);
            if (downfile != null)
            {
                result.Data = downfile;
                return JsonConvert.SerializeObject(result);
            }

            int pageindex = 1;
            int pagesize = 10000;
            // totalpage starts at 1 so the loop runs at least once; after each page it takes the
            // page count the query reports, so if that is 3, pages 1 to 3 are read.
            int totalpage = 1;

            // Passed by ref to every WriteData call, so the value zipjson finally receives is
            // whatever WriteData left in it.
            string writefilename = filekey + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (!checkFile(filekey))
            {
                DownFile emptyfile = new DownFile();
                emptyfile.allow_updates = false;
                emptyfile.key = filekey;
                emptyfile.path = "";
                emptyfile.filename = "";
                emptyfile.memo = "No data file available";
                result.Data = emptyfile;
                return JsonConvert.SerializeObject(result);
            }
            delFiles(writefilename, filekey);

            DataTable dt = CreateNavigationTable();

            string tablename = tb_name + "_responses";
            string sqlfindstr;


            string waytobystr = "by " + "index_no";
            string cols = "index_no";

            // Splitting an empty string on '&' yields a one-element array holding an empty string,
            // not an empty array.
            string planname = "";
            string sqlstr = "";
            sqlfindstr = "";
            string writepath = "";

            while (pageindex <= totalpage)
            {
                try
                {
                    TigerResult<DataTable> dataresult = DataService.GetDataForSql<DataTable>(dbHelper, tablename,
                                    sqlfindstr, sqlstr, waytobystr, cols, planname.Split('&'), pagesize, pageindex);

                    if (dataresult.Result == false)
                    {
                        return JsonConvert.SerializeObject(dataresult);
                    }

                    string datajson = JsonConvert.SerializeObject(dataresult.Data);
                    // Every " and" in the serialized page, including text inside data values,
                    // becomes two spaces before the page is written.
                    datajson = datajson.Replace(" and", "  ");

                    string writefile = Utility.Utility.WriteData(serial_no, writekey, filekey,
                        datajson, pageindex, ref writefilename);

                    int rowcount = dataresult.Data.Rows.Count;
                    // A page with no rows is still written but gets no navigation entry.
                    if (rowcount > 0)
                    {
                        // Each navigation row holds the file name after the last backslash plus
                        // the index_no of the page's first and last row, which are its range
                        // because rows are ordered by index_no.
                        dt.Rows.Add(writefile.Substring(writefile.LastIndexOf("\\") + 1),
                            dataresult.Data.Rows[0][cols],
                            dataresult.Data.Rows[rowcount - 1][cols]);
                    }

                    // Reassigned on every page, so zipjson gets the folder of the last page
                    // written.
                    writepath = writefile.Substring(0, writefile.LastIndexOf("\\"));
                    totalpage = dataresult.Total.TotalPage;
                }
                catch (Exception ex)
                {
                    // Any failure stops the whole export with a hand-built failure JSON; pages
                    // already written are not removed here.
                    _Logs.Error("down_ba_cls_request", ex.Message);
                    string resultmessage = "{\"Result\":false,\"Msg\":\""
                        + string.Format("{0}", ex.Message) + "\"}";
                    return resultmessage;
                }
                pageindex++;
            }

            string navfilename = "navigation";
            // Written with page index 0 after all data pages, under the name "navigation".
            Utility.Utility.WriteData(serial_no, writekey, filekey, JsonConvert.SerializeObject(dt), 0, ref navfilename);

            result.Data = zipjson(writepath, writefilename, filekey);

            if (result.Data.allow_updates)
            {
                return JsonConvert.SerializeObject(result);
            }

            // When zipjson reports no updates allowed, its memo becomes the failure message.
            return "{\"Result\":false,\"Msg\":\""
                + string.Format("{0}", result.Data.memo) + "\"}";
        }




        public string RequestName()
        {
            // Returns the generic name "down_request" rather than one naming ba_cls.
            return "down_request";
        }
    }
}
