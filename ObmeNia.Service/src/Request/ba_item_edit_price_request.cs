/*
 * Changes an item's sale price at one branch by running a stored procedure with the item number,
 * branch number and new price as named parameters, then returns the serialized result of that call
 * as JSON. A price of zero or below is rejected before any database work, and the caller gets a
 * failed result with error key Error003 instead.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ba_item_edit_price_request : base_request, IRequest
    {
        public decimal sale_price { get; set; }
        public string branch_no { get; set; }
        public string item_no { get; set; }

        #region IRequest 成员

        public string Execute()
        {
            if (sale_price <= 0)
            {
                Globals.Result.TigerResult<string> tigerResult = new Globals.Result.TigerResult<string>(false);
                tigerResult.ErrKey = "Error003";
                return JsonConvert.SerializeObject(tigerResult);
            }

            string sql = EditbranchSalePriceSql();

            List<SqlParameter> mlist = new List<SqlParameter>();
            mlist.Add(Utility.Utility.CreateDbParameter("@item_no", item_no));
            mlist.Add(Utility.Utility.CreateDbParameter("@branch_no", branch_no));
            mlist.Add(Utility.Utility.CreateDbParameter("@new_px", sale_price));

            // The three parameter names added above must match the placeholders in the EXEC text
            // from EditbranchSalePriceSql, because the values reach SQL only through them.
            return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql, mlist.ToArray()));
        }

        #endregion
        

        private string EditbranchSalePriceSql()
        {
            return @"EXEC up_sell_item_chg_sale_price @item_no ,@branch_no , @new_px";
        }

        public string RequestName()
        {
            return "ba_item_edit_price";
        }
    }
}
