/*
 * Writes approved quantities: Execute reads a JSON array of rows and an approve id, builds one
 * string of semicolon-separated update statements (one per row), runs it in a single DataService
 * call, and returns the serialized result, or a JSON error object if any step throws.
 */
namespace ObmeNia.Service.Request
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using ObmeNia.Service.InterFace;
    using ObmeNia.Service.Models;
    using ObmeNia.Service.Tool;
    using ObmeNia.Service.Utility;

    public class wh_apply_num_approve_request : base_request, IRequest
    {
        public string jsondata
        {
            get;
            set;
        }

        public string approve_id
        {
            get;
            set;
        }
        public string Execute()
        {
            try
            {
                List<WhApplyBranch> list = JsonConvert.DeserializeObject<List<WhApplyBranch>>(this.jsondata);
                // Null or non-numeric text throws here, which lands in the catch.
                long approveId = long.Parse(this.approve_id);
                string sql = "";
                foreach (WhApplyBranch branch in list)
                {
                    // The invariant culture keeps a dot as the decimal point, e.g. approve_qty
                    // "2.5", flow_id "7", approve_id "3" yields "update ... set approve_qty=2.5
                    // where  flow_id=7 and approve_id=3;".
                    decimal approveQty = Convert.ToDecimal(branch.approve_qty, CultureInfo.InvariantCulture);
                    decimal flowId = Convert.ToDecimal(branch.flow_id, CultureInfo.InvariantCulture);
                    sql = sql + string.Format(CultureInfo.InvariantCulture, "update wh_apply_num_approve set approve_qty={0} where  flow_id={1} and approve_id={2};", approveQty, flowId, approveId);
                }

                // An empty array leaves sql as an empty string, which is still passed on.
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(this.dbHelper, sql));
            }
            catch (Exception exception)
            {
                Logs.Error("wh_apply_num_approve_request", exception.Message);
                // Errors come back as a msg field holding a fixed prefix plus the exception text.
                return "{\"msg\":\"" + string.Format("出现错误,{0}", exception.Message) + "\"}";
            }
        }

        public string RequestName()
        {
            return "wh_apply_num_approve";
        }
    }
}
