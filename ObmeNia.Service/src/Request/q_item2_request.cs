/*
 * Runs an item search by putting the quote-doubled search text into the sql_boms_q_item2 format
 * template. The rows come back as a DataTable, which is serialized to JSON.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_item2_request : base_achieve_request, IRequest
    {
        public string search { get; set; }


        public string Execute()
        {
            try
            {
                // A null search stays null after EscapeSql, and string.Format renders a null
                // argument as an empty string in the template.
                string sql = string.Format(Strings.sql_boms_q_item2, EscapeSql(search));
                var data = DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql);
                return JsonConvert.SerializeObject(data);
            }
            catch (Exception e)
            {
                Logs.Error(Strings.request_exec_error, e.Message);
                return Strings.status_error + Strings.space + string.Format(Strings.err_message, e.Message) + Strings.err_response;
            }
        }

        /// <summary>
        /// 请求名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return Strings.q_item2_request;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
