/*
 * Creates a stock-count header row in invt003 and returns its new sheet number. Realize gets the
 * next number from Utility.GetSheetNo using the MAX(sheet_no) query, formats it into the insert
 * text, and passes branch_no, check_no and oper_id as SQL parameters; Execute only serializes that
 * outcome to JSON.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using Globals.Result;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    class check_master_in_request : base_request
    {
        /// <summary>
        /// doc_date and oper_time come from the server's getdate(), and emp_no '0000', an empty
        /// memo, sheet_stat 0 and data_src 1 are fixed for every row.
        /// </summary>
        const string sql = @"INSERT INTO invt003
(sheet_no,branch_no,doc_date,check_no,emp_no,memo,sheet_stat,data_src,oper_id,oper_time)
 VALUES ('{0}',@branch_no,getdate(),@check_no,'0000','',0,1,@oper_id,getdate())";

        const string 获得盘点单号 = @"SELECT MAX (sheet_no)  FROM invt003  where sheet_no like '{0}-1%'";
        internal string branch_no { get; set; }
        internal string check_no { get; set; }
        internal string Execute()
        {
            return JsonConvert.SerializeObject(Realize()); 
        }
        internal TigerResult<string> Realize()
        {
            SetDbHelper();
            string no = Utility.Utility.GetSheetNo(dbHelper, 获得盘点单号);
            TigerResult<string> result = null;
            // An empty number ends the call before anything is inserted.
            if (no == "") 
            {
                result = new TigerResult<string>(false, "创建盘点单失败") { ErrKey = "2370084443" };
                return result;
            }
            else
            {
                // The success result is prepared here but is returned only if the insert below
                // succeeds.
                result = new TigerResult<string>(true, "") { Data = no };
            }
            

            string currentSql = string.Format(sql, no);

            List<SqlParameter> paras = new List<SqlParameter>();
            paras.Add(Utility.Utility.CreateDbParameter("@branch_no", branch_no));
            paras.Add(Utility.Utility.CreateDbParameter("@check_no", check_no));
            paras.Add(Utility.Utility.CreateDbParameter("@oper_id", oper_id));
            TigerResult<int> exRes = DataService.ExecuteNonQuery(dbHelper, currentSql, paras.ToArray());
            if (!exRes.Result)
            {
                // On insert failure the new sheet number is dropped and the ErrKey of the failed
                // command is passed on.
                return new TigerResult<string>(false, exRes.ErrMessage) { ErrKey = exRes.ErrKey };
            }
            return result;
        }
    }
}
