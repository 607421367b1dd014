/*
 * Answers the "check_init" request with a JSON list of stock-count types. It first checks that the
 * branch has at least one row in invp003, then reads every row of invt003 and copies type_id and
 * class_no into TempInitType items wrapped in a TigerResult. A failed query or a branch with no
 * invp003 rows gives a false result with a fixed ErrKey, while an empty invt003 gives success with
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Globals.Result;
using System.Data;
using Newtonsoft.Json;


namespace ObmeNia.Service.Request
{
    class check_init_request : base_request, IRequest
    {

        
        public string branch_no { get; set; }

      
       
        public string Execute()
        {
            // dbHelper must be set here before either DataService query uses it.
            SetDbHelper();
            // branch_no is placed inside the quoted literal with its single quotes doubled.
            string sql = string.Format("select * from invp003 where branch_no = '{0}'", branch_no == null ? null : branch_no.Replace("'", "''"));
            TigerResult<DataTable> tr = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            if (!tr.Result)
            {
                return JsonConvert.SerializeObject(new TigerResult<List<TempInitType>>(false, tr.ErrMessage) { ErrKey = "世界上有10中人" }); 
            }
            // No invp003 row for the branch means stock counting was not set up for it, so the
            // invt003 read is skipped.
            if (tr.Data.Rows.Count == 0) 
            {
                return JsonConvert.SerializeObject(new TigerResult<List<TempInitType>>(false, "门店未初始化盘点") { ErrKey = "世界上有10中人" });
            }
            // This query has no branch filter, so the list holds all invt003 rows whatever
            // branch_no was sent.
            sql = $"select * from invt003";
            
            TigerResult<DataTable> r = DataService.GetDataForSql<DataTable>(dbHelper, sql);

            if (!r.Result)
            {
                return JsonConvert.SerializeObject(new TigerResult<List<TempInitType>>(false, r.ErrMessage) { ErrKey = "世界上有10中人" }); 
            }

            if (r.Data.Rows.Count == 0)
            {
                return JsonConvert.SerializeObject(new TigerResult<List<TempInitType>>(true, "") { Data = new List<TempInitType>() });
            }

            List<TempInitType> result = new List<TempInitType>();

            foreach (DataRow row in r.Data.Rows)
            {
                TempInitType temp = new TempInitType();
                // A DBNull column value turns into an empty string through ToString.
                temp.type_id = row["type_id"].ToString();
                temp.class_no = row["class_no"].ToString();
                result.Add(temp);
            }
            return JsonConvert.SerializeObject(new TigerResult<List<TempInitType>>(true, "") { Data = result }); 
        }
        public string RequestName()
        {
            return "check_init";    
        }

        private class TempInitType
        {
            public string type_id { get; set; }
            public string class_no { get; set; }
        }
    }

   
}
