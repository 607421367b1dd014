/*
 * Builds one SQL statement that acts on a sheet according to its flag, runs it through DataService
 * on the shared dbHelper, and returns the JSON-serialized result. Caller values are quote-doubled
 * by EscapeSql before they are spliced in. Any exception is logged and returned as error text
 * rather than thrown.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class approve_sheet_request : base_request, IRequest
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public SheetType sheet_type { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 审批标记
        /// </summary>
        public string approve_flag { get; set; }

        public string Execute()
        {
            try
            {
                // A null or empty flag is treated as approve_Y, so callers that omit it get the
                // approval statement.
                approve_flag = string.IsNullOrEmpty(approve_flag) ? Strings.approve_Y : approve_flag;
                string sql = string.Empty;
                if (approve_flag == Strings.approve_Y)
                {
                    sql = Strings.sql_approve_pub_proc + Strings.space + Strings.inp_sheet_type + sheet_type.ToString() + Strings.sql_common_comma + Strings.Inp_sheet_num + EscapeSql(sheet_no.Trim()) + Strings.sql_approve_oper_id + EscapeSql(oper_id) + Strings.sql_approve_flag + (string.IsNullOrEmpty(approve_flag) ? Strings.approve_Y : approve_flag) + Strings.sql_approve_end;
                }
                else if (approve_flag == Strings.approve_N)
                {
                    // Flag N uses a separate template that takes only the sheet number and
                    // operator id, not the sheet type.
                    sql = Strings.sql_cg_wtys + Strings.space + Strings.sql_common_sheet_no + EscapeSql(sheet_no.Trim()) + Strings.sql_approve_oper_id + EscapeSql(oper_id) + Strings.sql_cg_wtys_end;
                }
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception e)
            {
                Logs.Error(Strings.approve_sheet_error, sheet_type.ToString() + e.Message);
                // This error text embeds e.ToString(), so it carries the exception type and stack
                // trace, not just the message.
                return Strings.status_error + Strings.space + string.Format(Strings.err_message, e.ToString()) + Strings.err_response;
            }
        }

        public string RequestName()
        {
            return Strings.approve_sheet_request;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal (O'Neil becomes
        /// O''Neil); null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
