/*
 * Returns as JSON the price change rows for one branch and one product, or a JSON error object
 * with Result false, after logging, when building or running the query throws.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_pm_change_px_request : base_request, ObmeNia.Service.InterFace.IRequest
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
                string end = null;
                string start = null;
                DateTime dt = DateTime.Now;
                dt = dt.AddMonths(-1);
                start = dt.ToShortDateString();
                dt = DateTime.Now;
                end = dt.ToString("yyyyMM");

                // The query is built by getSql from the computed date strings plus the branch and
                // item values, and the DataTable it yields is serialized with Json.NET.
                return JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(dbHelper, getSql(start, end, branch_no, item_no)));
            }
            catch (Exception ex)
            {
                Logs.Error("q_pm_change_px_request", ex.Message);
                return "{\"Result\":false,\"Error\":\"" + ex.Message + "\"}";
            }
        }
        private string getSql(string startDate, string endData, string branch_no_, string item_no_)
        {

            // Both filters are required here, so empty branch or item values still produce
            // equality tests rather than being dropped.
            return string.Format(@"
SELECT * FROM [dbo].[data_PM_CHANGE_pxe]  where branch_no ='{2}' and prod_no ='{3}'", startDate, endData, EscapeSql(branch_no_), EscapeSql(item_no_));
        }

        /// <summary>
        /// Doubles single quotes, so branch_no A'1 becomes 'A''1' in the literal; a null passes
        /// through and string.Format renders it as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            return "pm_change_px_request";
        }
    }
}
