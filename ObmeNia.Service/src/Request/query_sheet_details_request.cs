/*
 * Looks up the detail lines of one sheet by calling the sheet-details statement with the sheet
 * type and trimmed sheet number. It maps the rows to a list of query_sheet_detail and returns the
 * list as JSON. Failures are logged and returned as error text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class query_sheet_details_request : base_request, IRequest
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public string sheet_type;

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no;

        public string Execute()
        {
            try
            {
                string sql = string.Empty;
                // Here sheet_type is a plain string field, not the SheetType enum, so it is
                // quote-doubled like sheet_no. A null sheet_no throws at Trim before any query
                // runs.
                sql = Strings.sql_q_sheet_details + Strings.space + Strings.inp_sheet_type + EscapeSql(sheet_type.ToString()) + Strings.sql_common_comma + Strings.Inp_sheet_num + EscapeSql(sheet_no.Trim()) + Strings.sql_common_end;
                var datas = DataService.GetDataForSql<List<query_sheet_detail>>(dbHelper, sql);
                return JsonConvert.SerializeObject(datas);
            }
            catch (Exception e)
            {
                Logs.Error(Strings.query_sheet_details_request, sheet_type.ToString() + e.Message);
                return Strings.status_error + Strings.space + string.Format(Strings.err_message, e.Message) + Strings.err_response;
            }
        }

        public string RequestName()
        {
            return Strings.query_sheet_details_request;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
