/*
 * Marks a summary allot plan sheet as ended by building a stored procedure call as command text
 * and returning the serialized ExecuteNonQuery result. The call is built only when is_end and
 * compel are both "1", and compel defaults to "1" when it is missing.
 */
using System;
using System.Data.Common;
using System.Linq;
using ObmeNia.Service.InterFace;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 调拨计划结束-新增
    /// </summary>
    public class ta_allot_plan_end_request : base_request, Service.InterFace.IRequest
    {
        /// <summary>
        /// 汇总单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 是否结束
        /// </summary>
        public string is_end { get; set; }

        /// <summary>
        /// 强制刷新标识。
        /// </summary>
        public string compel { get; set; }

        public string Execute()
        {
            try
            {
                if (string.IsNullOrEmpty(compel)) { compel = "1"; }

                string sql = "";

                // In any other case sql stays empty and is still passed to ExecuteNonQuery.
                if (is_end == "1" && compel == "1")
                {
                    // Quotes in sheet_no and oper_id are doubled by EscapeSql; is_end is inserted
                    // unquoted and can only be "1" here.
                    sql += string.Format("sp_ta_ui_allotplaninfoset @sheet_no='{0}',@is_end={1},@oper_id='{2}'", EscapeSql(sheet_no), is_end, EscapeSql(oper_id));
                }

                return Newtonsoft.Json.JsonConvert.SerializeObject(Utility.DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception ex)
            {
                Tool.Logs.Error("ta_allot_plan_end_request", ex.Message);
                return string.Concat("", string.Format("系统错误：{0}", ex.Message), "");
            }
        }

        private static string EscapeSql(string value)
        {
            // For example, a'b becomes a''b; null stays null, which string.Format writes as
            // nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            return "ta_allot_plan_end_request";
        }

    }
}
