/*
 * Records picking progress for a pick task and returns the JSON-serialized result of a single
 * ExecuteNonQuery call. When is_frist_pick is "完成", it only calls the stored procedure
 * ta_pick_update1. Otherwise it first sets or clears the pick quantity and pack on the pr09 row
 * keyed by flow_id. It then updates alloc_pack on the pr10 rows that match sheet_no and item_no.
 * The statements are joined with semicolons, so they run as one batch.
 */
using System;
using System.Globalization;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ta_pick_update_request : base_request, IRequest
    {
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public string branch_no { get; set; }

        public string flow_id { get; set; }
        public string is_frist_pick { get; set; }
        public string pick_qty { get; set; }
        public string pick_pack { get; set; }
        public string is_reset { get; set; }

        public string Execute()
        {
            string sql = string.Empty;
            #region 编辑临时任务
            // Both flags default to "N" when empty, so the plain pick update is the default path.
            if (string.IsNullOrEmpty(is_frist_pick))
            {
                is_frist_pick = "N";
            }
            if (string.IsNullOrEmpty(is_reset))
            {
                is_reset = "N";
            }
            // The comparison is exact, so any other value, including the default "N", takes the
            // pr09/pr10 path.
            if ("完成" == is_frist_pick)
            {
                // The third argument is 1 when is_reset is "N" and 0 for any other value, and it
                // is passed quoted as text.
                sql += string.Format(@"execute ta_pick_update1 '{0}','{1}','{2}';", SqlText(sheet_no), SqlText(item_no), "N" == is_reset ? 1 : 0);
            }
            else
            {
                if ("N" == is_reset)
                {
                    // pick_qty is replaced, not added to; an unparseable pick_qty is written as
                    // NULL.
                    sql += string.Format(@"update pr09 set pick_qty={1},pick_pack='{2}' where sheet_no='{0}';", SqlText(flow_id), SqlNumber(pick_qty), SqlText(pick_pack));//执行结果显示
                }
                else
                {
                    // On reset, pick_qty is zeroed and pick_pack falls back to "完成" when none was
                    // given.
                    if (string.IsNullOrEmpty(pick_pack))
                    {
                        pick_pack = "完成";
                    }
                    sql += string.Format(@"update pr09 set pick_qty=0,pick_pack='{1}' where sheet_no='{0}';", SqlText(flow_id), SqlText(pick_pack));
                }
                // This statement runs after either pr09 branch. It writes sheet_no into alloc_pack
                // on the rows whose item_no_other equals the trimmed item_no.
                sql += string.Format(@"update pr10 set  alloc_pack='{0}' where item_no_other='{1}' and sheet_no='{0}';", SqlText(sheet_no), SqlText(item_no.Trim())); //客户型号匹配
            }
            #endregion
            return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(this.dbHelper, sql));
        }

        public string RequestName()
        {
            return "ta_pick_update_request";
        }

        /// <summary>
        /// Single quotes are doubled so the text can be embedded in a quoted literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            decimal number;
            // Returns the trimmed input when it parses as an invariant-culture decimal, and
            // otherwise the SQL keyword NULL.
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return value.Trim();
            }
            return "NULL";
        }
    }
}
