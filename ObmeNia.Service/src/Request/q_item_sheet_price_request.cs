/*
 * Looks up prices for one item across several comma-separated type values by building one SELECT
 * per type and running them as a single batch. The parameters shared by every statement are added
 * once, and each type gets its own numbered parameter. The first result table is renamed before
 * the result is serialized to JSON, and an empty result is turned into a "nodata" failure. Any
 * exception is logged and returned as an error string instead of JSON.
 */
using Globals.Result;
using System;
using System.Collections.Generic;
using System.Data;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace ObmeNia.Service.Request
{
    public class q_item_sheet_price_request : base_request, IRequest
    {        
        private string _branch_no, _branch_no_in, _item_no, _types, _supcust;
        private decimal _qty;

        public string branch_no { get => _branch_no; set => _branch_no = value; }
        public string branch_no_in { get => _branch_no_in; set => _branch_no_in = value; }
        public string item_no { get => _item_no; set => _item_no = value; }
        public string types { get => _types; set => _types = value; }
        public string supcust { get => _supcust; set => _supcust = value; }        
        public decimal qty { get => _qty; set => _qty = value; }

        public string Execute()
        {
            try
            {
                // Null or empty filters become "" so that no parameter carries a null value.
                if (string.IsNullOrEmpty(supcust))
                    supcust = "";
                if (string.IsNullOrEmpty(branch_no))
                    branch_no = "";
                if (string.IsNullOrEmpty(branch_no_in))
                    branch_no_in = "";

                string sql = string.Empty;
                List<SqlParameter> spl = new List<SqlParameter>();
                spl.Add(Utility.Utility.CreateDbParameter(Q_item_SheetSQL.PARM_qty, qty));
                spl.Add(Utility.Utility.CreateDbParameter(Q_item_SheetSQL.PARM_item_no, item_no));
                spl.Add(Utility.Utility.CreateDbParameter(Q_item_SheetSQL.PARM_supcust, supcust));
                spl.Add(Utility.Utility.CreateDbParameter(Q_item_SheetSQL.PARM_branch_no, branch_no));
                spl.Add(Utility.Utility.CreateDbParameter(Q_item_SheetSQL.PARM_branch_no_in, branch_no_in));
                // The counter is incremented before use, so numbering starts at 1: types "A,B"
                // yields type parameters formatted with 1 and 2, plus two concatenated SELECT
                // statements.
                int i = 0;
                // A null types value makes Split throw, which lands in the catch below.
                string[] arr = types.Split(',');
                foreach (var item in arr)
                {
                    i++;
                    spl.Add(Utility.Utility.CreateDbParameter(string.Format(Q_item_SheetSQL.PARM_types, i), item));
                    // A new Random seeded from a fresh Guid hash gives a value from 10 to 999,
                    // because the upper bound of Next is exclusive; it is passed as the third
                    // format argument.
                    int no = new Random(Guid.NewGuid().GetHashCode()).Next(10, 1000);
                    // Single quotes are doubled because the type text is also placed directly into
                    // the SQL text, not only passed as a parameter.
                    sql += string.Format(Q_item_SheetSQL.Select_TopPrice, i, item.Replace("'", "''"), no);
                }

                TigerResult<DataSet> tr = DataService.ExecuteDataSet(dbHelper, sql, spl.ToArray());
                if (tr.Result == true)
                {
                    // A successful call with no table or no rows is still reported as a failure.
                    if (tr.Data.Tables.Count == 0 || tr.Data.Tables[0].Rows.Count == 0)
                    {
                        tr.Result = false;
                        tr.ErrKey = "nodata";
                        tr.ErrMessage = "no price found";
                    }
                    // The rename is skipped when no table came back.
                    if (tr.Data.Tables.Count > 0)
                    {
                        tr.Data.Tables[0].TableName = "item_sheet_price";
                    }
                }

                return JsonConvert.SerializeObject(tr);
            }
            catch (Exception e)
            {
                Tool.Logs.Error("q_item_sheet_price_request: ", e.Message);
                return $"error:systemerr,饥${e.Message}$ๆ";
            }
        }
        public string RequestName()
        {
            return "q_item_sheet_price_request";
        }
    }
}
