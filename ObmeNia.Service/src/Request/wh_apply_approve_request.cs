/*
 * Sets approve_flag and approve_id on the wh_apply_approve row whose Id equals sheet_no, and
 * returns the serialized result of DataService.ExecuteNonQuery as JSON. Any exception is logged
 * and returned as an error-result string rather than thrown to the caller.
 */
using Globals.Extension;
using Newtonsoft.Json;
using System;
using ObmeNia.Service.Tool;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class wh_apply_approve_request : base_request, IRequest
    {
        /// <summary>
        /// 单号
        /// <para>即wh_apply_approve的ID</para>
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 经办人编号
        /// </summary>
        public string approve_id { get; set; }

        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag { get; set; }

        public string Execute()
        {
            try
            {
                // A null or empty flag is stored as "F"; the property itself is overwritten, so
                // the instance keeps the defaulted value after Execute.
                approve_flag = string.IsNullOrEmpty(approve_flag) ? "F" : approve_flag;

                string sql = string.Format("update wh_apply_approve set [approve_flag] = '{0}', [approve_id] = '{1}'  where [Id]= '{2}'", EscapeSql(approve_flag), EscapeSql(approve_id), EscapeSql(sheet_no));
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception ex)
            {
                Logs.Error("wh_apply_approve_request:", ex.Message);
                return string.Format("执行下位机SQL语句时发生错误！错误：{0}！", ex.Message).ToErrorResult();
            }
        }

        public string RequestName()
        {
            return "wh_apply_approve_request";
        }

        /// <summary>
        /// Null passes through unchanged; otherwise each ' becomes '', so a'b yields a''b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
