/*
 * Deletes every p_bill_time row whose sheet_no matches the request's sheet number and returns the
 * serialized non-query result as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class print_time_request : base_request, IRequest
    {

        public string sheet_no { get; set; }

        public string Execute()
        {
            string sql;
    
            List<SqlParameter> mlist = new List<SqlParameter>();
                // The format string has no placeholders, so the text is unchanged, and the sheet
                // number reaches SQL only through @sheet_no.
                sql = string.Format(@"delete p_bill_time where sheet_no =@sheet_no");
                mlist.Add(Utility.Utility.CreateDbParameter("@sheet_no", sheet_no));
            return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql, mlist.ToArray()));
        }

        public string RequestName()
        {
            return "print_time";
        }
    }
}
