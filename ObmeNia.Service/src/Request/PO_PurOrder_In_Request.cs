/*
 * Records the receipt of goods against a purchase order line. Execute can first check the weights:
 * when a positive total weight is given, the net weight left after the car weight and the per-pack
 * gross weight must stay above zero. A request that passes goes to the stored procedure named by
 * RequestName, carrying the line's fields, the net weight and a weight fragment built by
 * get_weight. A request that fails returns a serialized TigerResult error, and exceptions are
 * logged and returned as text.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;


namespace ObmeNia.Service.Request
{
    public class po_purOrder_in_request : base_request, IRequest
    {
        public string flow_id { get; set; }

        public string item_no { get; set; }

        public decimal in_price { get; set; }

        public string in_price_type { get; set; }

        public decimal order_qty { get; set; }

        public string sheet_no { get; set; }

        public int pack_qty { get; set; }

        public string gross_weight { get; set; }

        public string car_weight { get; set; }

        public string total_weight { get; set; }

        public string Execute()
        {
            string strResults = "";

            // Stays zero, and is sent as net_weight, whenever no positive total weight is
            // supplied.
            decimal decCarWeight = new decimal(0.00);
            try
            {
                // Only null is changed here; an empty string is kept, so missing weights reach the
                // procedure as empty strings instead of null.
                if (string.IsNullOrEmpty(gross_weight))
                {
                    gross_weight = "";
                }

                if (string.IsNullOrEmpty(car_weight))
                {
                    car_weight = "";
                }

                bool isWeightValid = true;

                // A non-numeric total_weight makes Convert.ToDecimal throw, which lands in the
                // catch block. Example: total 1000, car 300, gross 20 and pack_qty 10 give 1000 -
                // 300 - 20*10 = 500, so the request is valid with a net weight of 500.
                if (!string.IsNullOrEmpty(total_weight) && Convert.ToDecimal(total_weight) > 0)
                {
                    decCarWeight = Convert.ToDecimal(total_weight);

                    if (!string.IsNullOrEmpty(car_weight))
                    {
                        decCarWeight -= Convert.ToDecimal(car_weight);
                    }

                    if (!string.IsNullOrEmpty(gross_weight))
                    {
                        decCarWeight -= Convert.ToDecimal(gross_weight) * Convert.ToInt32(pack_qty);
                    }

                    isWeightValid = decCarWeight > 0;
                }

                if (isWeightValid)
                {
                    List<DbParameter> dbParams = new List<DbParameter>();

                    dbParams.Add(Utility.Utility.CreateDbParameter("flow_id", flow_id));
                    // item_no must not be null, or Trim throws and the catch block reports the
                    // error.
                    dbParams.Add(Utility.Utility.CreateDbParameter("item_no", item_no.Trim()));
                    dbParams.Add(Utility.Utility.CreateDbParameter("order_qty", order_qty));

                    dbParams.Add(Utility.Utility.CreateDbParameter("in_price", in_price));

                    dbParams.Add(Utility.Utility.CreateDbParameter("pack_qty", pack_qty));

                    dbParams.Add(Utility.Utility.CreateDbParameter("sheet_no", sheet_no));

                    dbParams.Add(Utility.Utility.CreateDbParameter("gross_weight", gross_weight));

                    dbParams.Add(Utility.Utility.CreateDbParameter("net_weight", decCarWeight));

                    dbParams.Add(Utility.Utility.CreateDbParameter("weights", get_weight()));

                    dbParams.Add(Utility.Utility.CreateDbParameter("oper_id", oper_id));

                    string sqlname = RequestName();

                    strResults = JsonConvert.SerializeObject(DataService.ExecuteProcedureNonQuery(dbHelper, sqlname, dbParams.ToArray()));
                }
                else
                {
                    // A failed weight check is returned as a failed result with a fixed error key
                    // instead of being thrown.
                    TigerResult<string> tr = new TigerResult<string>(false, "采购收货失败");
                    tr.ErrKey = "OP_ERROR_INFO_IS_INCORRECT";

                    strResults = JsonConvert.SerializeObject(tr);
                }
            }
            catch (Exception ex)
            {
                Tool.Logs.Error("采购收货失败", ex.Message);

                strResults = string.Format("{0}，{1}", "占用库存错误：", ex.Message);
            }
            return strResults;
        }

        /// <summary>
        /// Builds comma-prefixed name/value pairs for each non-empty weight. For example, gross 20
        /// and total 1000 give ,"gross_weight":"20","total_weight":"1000"; if every weight is
        /// empty, the result is an empty string.
        /// </summary>
        private string get_weight()
        {
            string strResult = "";

            if (!string.IsNullOrEmpty(gross_weight))
                strResult += "," + "\"gross_weight\":\"" + gross_weight + "\"";
            if (!string.IsNullOrEmpty(car_weight))
                strResult += "," + "\"car_weight\":\"" + car_weight + "\"";
            if (!string.IsNullOrEmpty(total_weight))
                strResult += "," + "\"total_weight\":\"" + total_weight + "\"";

            return strResult;
        }

        public string RequestName()
        {
            return "po_purOrder_in";
        }
    }
}
