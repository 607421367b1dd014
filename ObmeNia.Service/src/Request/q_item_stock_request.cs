/*
 * Queries stock rows filtered by item and branch, adding only the filters that apply, and returns
 * the table serialized as JSON, or a JSON error object with Result false if anything throws.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_item_stock_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        /// <summary>
        /// 品号
        /// </summary>
        public string item_no { get; set; }

        public string branch_no { get; set; }

        public string Execute()
        {
            try
            {
                string start = "SELECT * FROM [dbo].[data_lg_stock_query] ";
                if (!string.IsNullOrEmpty(item_no))
                {
                    start += string.Format(@"where prod_no ='{0}'", EscapeSql(item_no));
                }
                // 如果有仓库
                if (branch_no!="所有")
                {
                    // The keyword depends on whether the item filter was added: item_no P1 with
                    // branch_no A01 gives where prod_no ='P1' and branch_no ='A01', while an empty
                    // item_no gives where branch_no ='A01'.
                    start += string.Format(@" {0} branch_no ='{1}'", string.IsNullOrEmpty(item_no) ? "where" : "and", EscapeSql(branch_no));
                }
                return JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(dbHelper, start ));
            }
            catch (Exception ex)
            {
                Logs.Error("q_item_stock_request", ex.Message);
                return "{\"Result\":false,\"Error\":\"" + ex.Message + "\"}";
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; a null stays
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            return "q_item_stock";
        }
    }
}
