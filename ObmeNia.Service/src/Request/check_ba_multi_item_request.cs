/*
 * Looks up ba_multi_item rows whose plu_no equals the request's plu_no and returns them as JSON
 * text.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    internal class check_ba_multi_item_request : base_request
    {
        internal string plu_no { set; get; }

        internal string Execute()
        {
            string proc = "select * from ba_multi_item where plu_no=@plu_no";
            
            // dbHelper must be set here, before the query below uses it.
            SetDbHelper();
            var ps = new List<SqlParameter>();
            ps.Add(Utility.Utility.CreateDbParameter("@plu_no", plu_no));
            var r = Utility.DataService.ExecuteDataSet(dbHelper, proc, ps.ToArray());
            if (r.Result)
                return JsonConvert.SerializeObject(r.Data.Tables[0]);
            // On failure the whole result wrapper is serialized instead, so callers get a
            // different JSON shape than the table array.
            return JsonConvert.SerializeObject(r);
        }
    }
}
