/*
 * Inserts one row into co_order_detail_in from the request's own properties and returns the
 * serialized outcome of the insert as JSON. Execute builds a fixed parameterized insert, then uses
 * reflection to turn each public property into a parameter of the same name prefixed with "@", so
 * every placeholder in the SQL must match a property name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using ObmeNia.Service.Utility;
using System.Reflection;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class co_order_detail_in_request : base_request, InterFace.IRequest
    {
        public string sheet_no { get; set; }

        public string item_no { get; set; }

        public string pack_unit { get; set; }

        public string unit_no { get; set; }

        public string unit_factor { get; set; }

        public string in_price { get; set; }

        public string order_qty { get; set; }

        public string sub_amt { get; set; }

        public string Execute()
        {
            string sql = "insert into co_order_detail_in(";
            sql += "sheet_no,item_no,pack_unit,unit_no,unit_factor,in_price,order_qty,sub_amt";
            sql += ") values(";
            sql += "@sheet_no,@item_no,@pack_unit,@unit_no,@unit_factor,@in_price,@order_qty,@sub_amt";
            sql += ")";
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // GetProperties on the concrete type also returns public properties inherited from
            // base_request; any named license_fp or skip_column is left out so it never becomes an
            // SQL parameter.
            PropertyInfo[] props = typeof(co_order_detail_in_request).GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo propertyinf = props[i];
                object val = propertyinf.GetValue(this, null);
                if (propertyinf.Name != "license_fp")
                {
                    if (propertyinf.Name != "skip_column")
                    {
                        parameterList.Add(ObmeNia.Service.Utility.Utility.CreateDbParameter("@" + propertyinf.Name, val));
                    }
                }
            }
            // The result of ExecuteNonQuery is serialized as it is, whether the insert succeeded
            // or failed, so callers read the outcome from the JSON.
            return Newtonsoft.Json.JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper,sql,parameterList.ToArray()));
        }

        public string RequestName()
        {
            return "co_order_detail_in";
        }
    }
}
