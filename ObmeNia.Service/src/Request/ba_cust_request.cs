/*
 * Looks up customer rows in the v_ba_cust view and returns the query result as JSON. Both filters
 * are optional: a free-text search and an exact customer number. Each filter is appended to an
 * always-true base condition, so either, both or neither can apply.
 */
using System;
using System.Data;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class ba_cust_request : base_achieve_request,InterFace.IRequest
    {
        public string search { get; set; }
        public string cust_no { get; set; }

        public string Execute()
        {
            string leftjoin = "";

            string tableName = "v_ba_cust";

            string where = " 1 = 1 ";

            // Doubling single quotes keeps the value inside the SQL string literal, so O'Neil
            // becomes O''Neil.
            if(!string.IsNullOrEmpty(search))
            {
                where += string.Format(" and (cust_no like '%{0}%' or cust_name like '%{0}%')",search.Replace("'", "''"));
            }
            if(!string.IsNullOrEmpty(cust_no))
            {
                where += string.Format(" and (cust_no = '{0}')",cust_no.Replace("'", "''"));
            }
            string bill_code = "";
            string filter = "";

            string order = "";

            // Splitting the empty string gives a one-element array holding an empty string, not an
            // empty array.
            string[] colNames = leftjoin.Split('&');

            var result = Utility.DataService.GetDataForSql<DataTable>(dbHelper,tableName,where,filter,order,bill_code,colNames,pageSize,page);

            if(result.Result)
            {
                result.Data.TableName = "";
            }

            return JsonConvert.SerializeObject(result);
        }

        public string RequestName()
        {
            return "ba_cust_request";
        }
    }
}
