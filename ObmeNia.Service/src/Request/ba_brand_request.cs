/*
 * Answers a brand lookup by building a WHERE clause from the optional search and brand_no
 * properties. It runs a paged query on ba_brand through DataService, using the dbHelper, pageSize
 * and page it inherits. It returns the result as JSON.
 */
using System;
using System.Data;
using System.ServiceModel.Web;
using Globals;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using Newtonsoft.Json.Linq;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 品牌请求
    /// </summary>
    public class ba_brand_request : base_achieve_request, ObmeNia.Service.InterFace.IRequest
    {
        /// <summary>
        /// 搜索
        /// </summary>
        public string search { get; set; }
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string brand_no { get; set; }


        public string Execute()
        {
            TigerResult<DataTable> result;

            string fieldStr = "*";

            // The clause starts as 1=1 so that each optional filter can be appended with a leading
            // "and".
            string whereStr = " 1=1 ";

            string sqlStr = "ba_brand";

            string sqlKey = "brand_no";

            string orderKey = "";

            string groupKey = "brand_no";

            if (!string.IsNullOrEmpty(search))
            {
                // Single quotes are doubled so the value stays inside the literal; search "ab"
                // adds "name like '%ab%'".
                whereStr += string.Format("and name like '%{0}%' ", search.Replace("'", "''"));
            }

            if (!string.IsNullOrEmpty(brand_no))
            {
                // The whole brand_no becomes one quoted literal, so "A,B" matches only a code
                // equal to "A,B".
                whereStr += string.Format("and brand_no in('{0}') ", brand_no.Replace("'", "''"));
            }

            // Splitting "*" on '&' gives a one-element field list selecting every column.
            result = DataService.GetDataForSql<DataTable>(dbHelper, sqlStr, whereStr, orderKey, sqlKey, groupKey, fieldStr.Split('&'), pageSize, page);

            if (result.Result)
            {
                result.Data.TableName = "ba_brand";
            }

            return JsonConvert.SerializeObject(result);
        }
        public string RequestName()
        {
            return "ba_brand";
        }
    }
}
