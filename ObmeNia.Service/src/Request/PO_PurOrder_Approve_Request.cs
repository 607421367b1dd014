/*
 * Approves a purchase order by running the po_purOrder_packDetails procedure with the sheet number
 * and approver id, then returns the JSON-serialized result, or a logged error message if the call
 * fails.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    public class po_purOrder_approve_request : base_request, IRequest
    {

        public string sheet_no { get; set; }

        public string approve_id { get; set; }

        public string Execute()
        {
            try
            {
                // Nulls become empty strings and single quotes are doubled, so sheet_no A'1 with
                // approve_id u yields Exec [dbo].[po_purOrder_packDetails]'A''1','u'.
                string strSql = string.Format("{0}'{1}','{2}'", "Exec [dbo].[po_purOrder_packDetails]", (sheet_no ?? "").Replace("'", "''"), (approve_id ?? "").Replace("'", "''"));

                return JsonConvert.SerializeObject(Utility.DataService.ExecuteNonQuery(dbHelper, strSql));
            }
            catch (Exception ex)
            {
                Tool.Logs.Error("采购审核", ex.Message);
                return string.Format("{0}，{1}", "错误：", ex.Message);
            }
        }

        public string RequestName()
        {
            return "UPDATE po_purOrder_approve SET auth_state='Y',verify_oper_id='{1}', verify_date=getDate() WHERE sheet_no='{0}'";
        }
    }
}
