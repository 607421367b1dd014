/*
 * Lists special-price records as JSON with optional filters for item number, barcode and branch.
 * Execute wraps Realize, which can also be called directly for the unserialized result, and turns
 * any exception into a logged JSON error object.
 */
using System;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_pm_spec_price_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        /// <summary>
        /// 品号
        /// </summary>
        public string item_no { get; set; }

        public string branch_no { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { get; set; }

        public string Execute()
        {
            try
            {
                return JsonConvert.SerializeObject(Realize());
            }
            catch (Exception ex)
            {
                Logs.Error("pm_spec_price_request", ex.Message);
                return "{\"Result\":false,\"Error\":\"" + ex.Message + "\"}";
            }
        }

        public Globals.Result.TigerResult<System.Data.DataTable> Realize()
        {
            string sql="select ZSPCNO, FRM12NO, SERINAL_NO, PROD_NO, BEG_DATE, END_DATE, CUST_NO, CUST_NAME, SPC_PRCTYPE, SPC_CPRICE, SPC_RMKS, RMKS, MODI_USER, MODI_TERM, MODI_DATE, MODI_TIME, BUDGET_TAG, PROD_ID, TLSEQ_PROD, TL_HLEVEL, UKEY, SYNC_SEQ, CUST_ID, BRANCH_NO from [dbo].[data_PM_SPECPRICE]";
            // The always-true clause lets every optional filter below start with and, whichever of
            // them are present.
            sql += "  where 1=1";
            if (!string.IsNullOrEmpty(item_no))
            {
                sql += string.Format("  and prod_no='{0}'", EscapeSql(item_no));
            }
            if (!string.IsNullOrEmpty(barcode))
            {
                // A barcode is matched through data_PM_LGCITEM: its trimmed value selects IDs by
                // INSIDE_BARCODE, and only price rows whose lgc_prodid is among those IDs remain.
                sql += string.Format("  and lgc_prodid in(SELECT ID FROM [dbo].[data_PM_LGCITEM] WHERE INSIDE_BARCODE='{0}')", EscapeSql(barcode.Trim()));
            }
            // An empty branch or the value 所有 skips this filter, so rows from all branches are
            // returned.
            if (!string.IsNullOrEmpty(branch_no) && branch_no != "所有")
            {
                sql += string.Format("  and branch_no ='{0}'", EscapeSql(branch_no));
            }
            return DataService.GetDataForSql<System.Data.DataTable>(this.dbHelper, sql);
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            return "q_pm_spec_price_request";
        }
    }
}
