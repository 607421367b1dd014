/*
 * Looks up a sale price by calling a stored procedure with the branch, item and sale quantity, and
 * returns the outcome as a JSON string in the TigerResult shape. Success, no rows, procedure
 * failure and exceptions each produce their own JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using Globals.Result;

namespace ObmeNia.Service.Request
{
    public class q_item_sale_price_request : base_request, IRequest
    {
        /// <summary>
        /// 門市代號
        /// </summary>
        public string branch_no { get; set; }
        public string item_no { get; set; }
        public decimal sale_qty { get; set; }
        public string Execute()
        {
            TigerResult<DataSet> t = null;
            string resultValue = null;
            var storeProcName = "dbo.p_get_p_q_item_sale_price";//呼叫Store名稱
            try
            {
                var parameters = new List<DbParameter>();
                parameters.Add(Utility.Utility.CreateDbParameter("@branch_no", this.branch_no));//門店代號
                parameters.Add(Utility.Utility.CreateDbParameter("@item_no", this.item_no));
                parameters.Add(Utility.Utility.CreateDbParameter("@sale_qty", this.sale_qty));
                t = DataService.ExecuteProcedureDataSet(dbHelper, storeProcName, parameters.ToArray());
                if (t.Result)
                {
                    if (t.Data.Tables.Count > 0 && t.Data.Tables[0].Rows.Count > 0)
                    {
                        // Only the "price" column of the first row is returned; any further rows
                        // are ignored.
                        resultValue = JsonConvert.SerializeObject(new TigerResult<dynamic>(t.Data.Tables[0].Rows[0]["price"]) { ErrMessage = "取得價錢成功" });
                    }
                    else
                    {
                        // The call itself succeeded, so Result is flipped to false here so that an
                        // empty result reaches the caller as a failure.
                        t.Result = false;
                        t.ErrKey = "KE0000001";
                        t.ErrMessage = "查無價錢資料";
                        resultValue = JsonConvert.SerializeObject(t);
                    }
                }
                else
                {
                    // A failed procedure call is passed back unchanged, with whatever error fields
                    // it already carries.
                    resultValue = JsonConvert.SerializeObject(t);
                }
            }
            catch (Exception ex)
            {
                Logs.Error("錯誤", ex.Message);
                // Exceptions are logged and turned into a minimal JSON result instead of
                // propagating to the caller.
                resultValue = "{\"Result\":false,\"ErrMessage\":\"" + string.Format("程式內部錯誤:{0}", ex.Message) + "\"}";
            }
            return resultValue;
        }
        public string RequestName()
        {
            return "q_item_sale_price";
        }
    }
}
