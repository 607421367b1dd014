/*
 * Builds a call to the delete procedure from the sheet type, trimmed sheet number and operator id,
 * and runs it with ExecuteScalar expecting a string. It returns that value serialized as JSON. Any
 * exception, including a null sheet_no failing at Trim, is logged and turned into error text.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class delete_sheet_request : base_request, IRequest
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public SheetType sheet_type { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        public string Execute()
        {
            try
            {
                string sql = string.Empty;
                // sheet_no and oper_id are quote-doubled by EscapeSql before splicing, while
                // sheet_type comes from the enum's ToString and is inserted as is.
                sql = Strings.sql_delete_pub_proc + Strings.space + Strings.inp_sheet_type + sheet_type.ToString() + Strings.sql_common_comma + Strings.Inp_sheet_num + EscapeSql(sheet_no.Trim()) + Strings.sql_common_comma + Strings.Inp_sheet_num + EscapeSql(oper_id) + Strings.sql_common_end;
                return JsonConvert.SerializeObject(DataService.ExecuteScalar<System.String>(dbHelper, sql));
            }
            catch (Exception e)
            {
                Logs.Error(Strings.delete_sheet_error, sheet_type.ToString() + e.Message);
                return Strings.status_error + Strings.space + string.Format(Strings.err_message, e.Message) + Strings.err_response;
            }
        }

        public string RequestName()
        {
            return Strings.delete_sheet_request;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
