/*
 * Checks whether a supplier code exists and answers with a JSON TigerResult<string>. It reports
 * success with an empty message when a row matches, and failure with ErrKey CommonErrKey.NoExist
 * when none does. If the query itself fails, its own result comes back instead.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ba_suppliert_verify_request : base_request, IRequest
    {
        public class sup_verify
        { public string sup_no { get; set; } public string sup_name { get; set; } }
        public string sup_name { get; set; }
        public string sup_no { get; set; }
        public string Execute()
        {
            string sql = "";

            // Only non-empty values are trimmed, so a null sup_no reaches EscapeSql as null and
            // String.Format writes it as an empty literal.
            if (!string.IsNullOrEmpty(sup_name))
            {
                sup_name = sup_name.Trim();
            }
            if (!string.IsNullOrEmpty(sup_no))
            {
                sup_no = sup_no.Trim();
            }

            sql = string.Format(@"SELECT T.sup_id,T.sup_no,T.sup_name,T.data_rank,T.opby,T.opdt,
       T.ts,T.spare,T.stop_flag,T.oper_id,
R.real_name,O.org_nm,T.sug_prop
  FROM  bd_org O,ba_supplier T LEFT OUTER JOIN rt_user_v R ON R.user_id = T.opby
 WHERE  O.org_id=T.oper_id AND T.sup_no='{0}'", EscapeSql(sup_no), EscapeSql(sup_name));
            Globals.Result.TigerResult<List<supplicert_info>> result = DataService.GetDataForSql<List<supplicert_info>>(dbHelper, sql);
            if (result.Result)
            {
                // Both null and empty Data count as a missing code.
                if (result.Data == null || result.Data.Count == 0)
                {
                    Globals.Result.TigerResult<string> nextResult= new Globals.Result.TigerResult<string>();
                    nextResult.Result = false;
                    // The message tells the user the supplier code does not exist, and ErrKey
                    // gives callers a fixed key to match on.
                    nextResult.ErrMessage = "供应商编码不存在！";
                    nextResult.ErrKey = "CommonErrKey.NoExist";
                    return JsonConvert.SerializeObject(nextResult);
                }
                else
                {
                    return JsonConvert.SerializeObject(new Globals.Result.TigerResult<string>(true, ""));
                }
            }
            else
            {
               // Query failures keep the List type, so the shape of Data differs between branches.
               return JsonConvert.SerializeObject(result);
            }
        }

        public string RequestName()
        {
            return "ba_suppliert_verify_request";
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
