/*
 * Fetches the supplier whose sup_no matches exactly, together with its organisation name and the
 * real name of the user in opby, and returns DataService's result serialized to JSON as it comes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ba_suppliert_query_request : base_request, IRequest
    {
        public string sup_no { get; set; }
        public string Execute()
        {
            // sup_no must be set, because a null value throws here before any query runs.
            sup_no = sup_no.Trim();
            string sql = string.Format(@"SELECT T.sup_id,T.sup_no,T.sup_name,T.data_rank,T.opby,T.opdt,
    T.ts,T.spare,T.stop_flag,T.oper_id,
    R.real_name,O.org_nm,T.sug_prop
FROM  bd_org O,ba_supplier T LEFT OUTER JOIN rt_user_v R ON R.user_id = T.opby
 WHERE    O.org_id=T.oper_id AND T.sup_no='{0}'", EscapeSql(sup_no));
            return JsonConvert.SerializeObject(DataService.GetDataForSql<List<supplicert_info>>(dbHelper, sql));
        }

        public string RequestName()
        {
            return "ba_suppliert_query_request";
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
