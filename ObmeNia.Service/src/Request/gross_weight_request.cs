/*
 * Sums the Weight values of the t_Item rows matching one item number and branch number, and
 * returns the total as a serialized TigerResult. Both inputs pass through SqlEscape before they go
 * into the query text, and when no rows match, the result carries 0.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using Globals;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 计算某个商品在某个机构中的总重量 
    /// </summary>
    public class gross_weight_request : base_request, IRequest
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 机构号
        /// </summary>
        public string branch_no { get; set; }

        public string Execute()
        {
            string cmdText = "";
            DataTable dt;
            // With item_no "A1" and branch_no "B2", the query filters on ItemNo = 'A1' and
            // BranchNo = 'B2'; a null input is formatted as an empty string.
            cmdText = string.Format(@"select Weight from t_Item where ItemNo = '{0}' and BranchNo = '{1}'",
                SqlEscape(item_no), SqlEscape(branch_no));
            dt = dbHelper.ExecuteDataTable(cmdText);
            double s = 0;
            if (dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    // Each row's weight is added to s, so the total weight is returned. A value that
                    // fails to parse adds 0.
                    double w;
                    double.TryParse(item["Weight"].ToString(), out w);
                    s += w;
                }
            }
            else return JsonConvert.SerializeObject(new Globals.Result.TigerResult<dynamic>(s));
            return JsonConvert.SerializeObject(new Globals.Result.TigerResult<dynamic>(s));


        }

        /// <summary>
        /// 供自动生成代码调用
        /// </summary>
        public string RequestName()
        {
            return "gross_weight_request";
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is passed through as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
