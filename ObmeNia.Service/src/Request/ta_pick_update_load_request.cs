/*
 * Builds one SQL update on pr09 for the row whose sheet_no equals flow_id, runs it through
 * DataService.ExecuteNonQuery and returns that call's result serialized as JSON. The is_reset flag
 * picks the statement: the default adds load_qty onto act_qty, while any other value zeroes
 * act_qty and stamps product_date. SqlText and SqlNumber prepare each value before it is placed
 * into the statement text.
 */
using System;
using System.Globalization;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ta_pick_update_load_request : base_request, IRequest
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }

        public string flow_id { get; set; }
        public string load_qty { get; set; }
        public string load_pack { get; set; }
        public string is_reset { get; set; }

        public string Execute()
        {
            string sql = string.Empty;
            #region Sql组合
            // An empty or missing is_reset becomes "N", so the accumulating update is the default.
            if (string.IsNullOrEmpty(is_reset))
            {
                is_reset = "N";
            }
            // Null act_qty counts as 0, so with act_qty null and load_qty "5" the result is 5; an
            // unparseable load_qty becomes NULL, which isnull turns into 0, so act_qty is
            // unchanged.
            if ("N" == is_reset)
            {
                //已装数更新
                sql += string.Format(@"update pr09 set act_qty=isnull(act_qty,0)+isnull({1},0) where sheet_no='{0}';", SqlText(flow_id), SqlNumber(load_qty), SqlText(load_pack));
            }
            else
            {
                /*配货复位*/
                if (string.IsNullOrEmpty(load_pack))
                {
                    load_pack = "完成";
                }
                // Any is_reset other than "N" takes this reset path.
                sql += string.Format(@"update pr09 set act_qty=0,product_date=getdate() where  sheet_no='{0}'", SqlText(flow_id));
            }
            #endregion
            return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(this.dbHelper, sql));
        }

        public string RequestName()
        {
            return "ta_pick_update_load_request";
        }

        private static string SqlText(string value)
        {
            // Doubling single quotes lets the value sit inside a quoted literal, e.g. O'Neil
            // becomes O''Neil; null stays null, and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            decimal number;
            // Only text that parses as an invariant-culture decimal is kept, returned trimmed,
            // e.g. " 12.5 " gives "12.5"; anything else yields the SQL keyword NULL.
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return value.Trim();
            }
            return "NULL";
        }
    }


}
