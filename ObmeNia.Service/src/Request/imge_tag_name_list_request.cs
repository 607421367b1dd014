/*
 * Answers the tag_name_list request by reading print template names linked through the close-type
 * table, optionally filtered by tag name, and returning the rows as JSON.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;

using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class imge_tag_name_list_request : base_request, IRequest
    {
        public string tag_name { get; set; }

        public string Execute()
        {
            var sql = @"select t1.pname as tag_name 
                        from a_r_close_type_print_temp t 
                        inner join a_d_print_temp t1 
                        on t.print_temp = t1.objid";

            // A null or empty tag_name leaves the query unfiltered, so every linked template name
            // is returned.
            if (!String.IsNullOrEmpty(tag_name))
            {
                // Single quotes are doubled, so a'b becomes a''b inside the SQL string literal.
                sql += String.Format(@" where t.tag_name ='{0}'", tag_name.Replace("'", "''"));
            }

            return JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(dbHelper, sql));
        }

        public string RequestName()
        {
            return "tag_name_list";
        }
    }
}
