/*
 * Sets up shared file paths and buffers for the partial class, and turns a JSON payload into a
 * stored-procedure call. SendovoparkData reads fields from the payload and maps the numeric status
 * and result codes to labels. It then either returns early for some statuses or passes everything
 * to the database. Every outcome, including failure, is returned as a Tuple<bool, string> typed as
 * object.
 */
#pragma warning disable 1591

namespace Tiger.MiddleWare.Service.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Tiger.Utility;
    using Tiger.Utility.DbAccess;
    using Tiger.MiddleWare.Business;
    using Tiger.MiddleWare.Models;
    using ZaldeRix;
    using System.Data.SqlClient;
    using GlobalHelper = Tiger.MiddleWare.Service.GlobalHelper;

    public partial class ItemInOutHelper
    { 
        /// <summary>
        /// Runs once, before any static member of the class is first used, so the paths and list
        /// below are ready for the other parts of the partial class.
        /// </summary>
        static ItemInOutHelper()
        {
            pathFile = AppDomain.CurrentDomain.BaseDirectory;
            fileName = "TempData";
            ListItems = new List<W82ItemInfo>();
            DataPath = pathFile + "\\" + "Data";
            DataZIPPath = pathFile + "\\" + "DataZIP";
            FileByte = new byte[1];
        }

        /// <summary>
        /// The incoming statStr and resultStr values are overwritten before use, so the outcome
        /// depends only on dataStr.
        /// </summary>
        public static object SendovoparkData(string statStr,string resultStr, string dataStr)
        {
            object obj = null;
            string pay_id = ""; string pkno = ""; string exit_time = ""; string detail = ""; string detailName = ""; string op_account = ""; string park_fee = "";
            statStr = "0";
            resultStr = "";

            try
            {
                var jsonObj = new JSONObject(dataStr);
                var keys = jsonObj.GetKeys();
                if (keys.Contains("exit_time")) exit_time = (string)jsonObj["exit_time"];
                // The exit time falls back to the "date" key, then to a 32-character hex GUID, so
                // the procedure always receives a non-empty value.
                if (string.IsNullOrEmpty(exit_time) && keys.Contains("date")) exit_time = (string)jsonObj["date"];
                if (string.IsNullOrEmpty(exit_time)) exit_time = Guid.NewGuid().ToString("N");
                if (keys.Contains("pkno")) pkno = (string)jsonObj["pkno"];
                if (keys.Contains("pay_id")) pay_id = (string)jsonObj["pay_id"];
                if (keys.Contains("park_fee")) park_fee = (string)jsonObj["park_fee"];
                if (keys.Contains("result_str")) resultStr = (string)jsonObj["result_str"];
                // detail takes the same JSON value as pay_id.
                if (keys.Contains("pay_id")) detail = (string)jsonObj["pay_id"];
                if (keys.Contains("detail_name")) detailName = (string)jsonObj["detail_name"];
                if (keys.Contains("op_account")) op_account = (string)jsonObj["op_account"];
                if (keys.Contains("status_str")) statStr = (string)jsonObj["status_str"];

                // Only "0" and "1" are relabelled; any other result value, including empty, passes
                // through unchanged.
                if (resultStr == "0")
                    resultStr = "result_0";
                else if (resultStr == "1")
                    resultStr = "result_1";

                // A missing status_str keeps the default "0" and so gets the first label. Statuses
                // "40" and "3" return a true tuple without touching the database.
                if (statStr == "0")
                    statStr = "启用中";
                else if (statStr == "1")
                    statStr = "停用中";
                else if (statStr == "40")
                {
                    statStr = "status_40";
                    return new Tuple<bool, string>(true, "参数不全，其中请确保resultStr不为空");
                }
                else if (statStr == "2")
                    statStr = "status_2";
                else if (statStr == "3")
                {
                    statStr = "status_3";
                    return new Tuple<bool, string>(true, "status_3");
                }

                // Run only for its side effect; the reader's results are not used.
                GlobalHelper._Global.GetDBHelper().ExecuteReader("usp_sendovopark", new SqlParameter("@date", Convert.ToDateTime(DateTime.Now).ToString("yyy-MM-dd")), new SqlParameter("@parkingid", pay_id), new SqlParameter("@pkno", pkno), new SqlParameter("@exit_time", exit_time), new SqlParameter("@park_fee", string.IsNullOrEmpty(park_fee) ? "" : park_fee), new SqlParameter("@result_str", string.IsNullOrEmpty(resultStr) ? "" : resultStr), new SqlParameter("@detail", detail), new SqlParameter("@detail_name", detailName), new SqlParameter("@op_account", op_account), new SqlParameter("@status_str", statStr));
                obj = new Tuple<bool, string>(true, "验证成功");
            }
            catch (Exception exp)
            {
                // Catches failures from parsing or reading dataStr as well as database errors.
                GlobalHelper._Global.WriterErrorLogToDataBase("ItemInOutHelper_WeCom", $"modules：微信停车--》sendovopark\n--》" + exp.ToString());
                obj = new Tuple<bool, string>(false, "code验证失败");
            }

            // Both branches assign obj, so callers always get a tuple to cast.
            return obj;
        }
    }
}
#pragma warning restore 1591
