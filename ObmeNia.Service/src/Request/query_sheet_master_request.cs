/*
 * Runs a paged sheet query through the stored procedure p_query_sheet_master and returns the
 * outcome as a JSON string. Execute first reads optional overrides from the extend JSON, then
 * builds the exec text, inlining each value through SqlText or SqlDate. It then maps the first
 * result table to query_sheet_master rows and reads the row count from the second table. Every
 * failure is logged and serialized as an error TigerResult rather than thrown.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
namespace ObmeNia.Service.Request {
    public class query_sheet_master_request : base_achieve_request,IRequest {

        public string sheet_type;
        public string search;
        public string approve_flag;
        public string extend { get; set; }
        public string branch_no;
        /// <summary>
        /// Stays at its default unless extend supplies both dates, and SqlDate turns that default
        /// into NULL.
        /// </summary>
        DateTime  bigen_date { get; set; }
        public DateTime  end_date { get; set; }

        public string Execute() {
            string sql;
            TigerResult<DataSet> ds;
            DateTime? start_date;
            string result;
            try {
                extend_patam param = JsonTools.DeserializeJsonToObject<extend_patam>(extend);
                if (param != null) {
                    start_date = param.start_date;
                    // A date range is applied only when both ends are present; a single date is
                    // ignored.
                    if (start_date.HasValue && param.end_date.HasValue) {
                        bigen_date = start_date.Value;
                        // Moves the end to the last second of the given day, so a day D queries up
                        // to D 23:59:59.
                        end_date = param.end_date.Value.AddDays(1).AddSeconds(-1);
                    }
                    // The extend flag replaces the field value only when it is non-empty.
                    if (!string.IsNullOrEmpty(param.approve_flag)) {
                        approve_flag = param.approve_flag;
                    }
                }
                // An empty or null approve_flag is sent as "1".
                sql = "exec p_query_sheet_master " + "@sheet_type=" + SqlText(sheet_type.ToString()) + ",@branch_no=" + SqlText(branch_no) + ",@search=" + SqlText(search.Trim()) + ",@approve_flag=" + SqlText(string.IsNullOrEmpty(approve_flag) ? "1" : approve_flag) + ",@pagestart=" + page + ",@pagesize=" + pageSize + ",@user_id=" + oper_id + ",@date_from=" + SqlDate(bigen_date) + ",@date_to=" + SqlDate(end_date);
                ds = ObmeNia.Service.Utility.DataService.ExecuteDataSet(dbHelper, sql, null);
                if (ds == null || !ds.Result) {
                    Logs.Error("出入库单查询", sql + ds.ErrMessage);
                    return JsonTools.SerializeObject(new TigerResult<object>(ds.ErrMessage));
                }
                // The table is round-tripped through JSON so that its columns bind to
                // query_sheet_master properties by name.
                TigerResult<List<query_sheet_master>> list = new TigerResult<List<query_sheet_master>>(JsonConvert.DeserializeObject<List<query_sheet_master>>(JsonConvert.SerializeObject(ds.Data.Tables[0])));
                // Table 1, cell [0][0] holds the full row count, which is combined with page and
                // pageSize.
                list.Total = Utility.Utility.GetTotal(page, pageSize, int.Parse(ds.Data.Tables[1].Rows[0][0].ToString()));
                result = JsonConvert.SerializeObject(list);
            } catch (Exception ex) {
                Logs.Error("出入库单查询", sheet_type.ToString() + ex.Message);
                result = JsonTools.SerializeObject(new TigerResult<object>(ex.Message));
            }
            return result;
        }
        public string RequestName() {
            return "query_sheet_master_request";
        }
        /// <summary>
        /// Null becomes SQL NULL; otherwise quotes are doubled inside a Unicode literal, so O'Neil
        /// becomes N'O''Neil'.
        /// </summary>
        private static string SqlText(string value) {
            if (value == null) {
                return "NULL";
            }
            return "N'" + value.Replace("'", "''") + "'";
        }
        /// <summary>
        /// An unset DateTime is sent as NULL; any other value is formatted in the invariant
        /// culture.
        /// </summary>
        private static string SqlDate(DateTime value) {
            if (value == default(DateTime)) {
                return "NULL";
            }
            return "'" + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }
    }
    public class extend_patam {
        public System.DateTime? start_date { get; set; }
        public System.DateTime? end_date { get; set; }
        public string approve_flag { get; set; }
    }
}
