/*
 * Approves or otherwise flags an inbound warehouse sheet. The sheet number, approver and flag fill
 * the WHSheetHandler.HandleinApprove SQL template, DataService.ExecuteNonQuery runs it on the
 * inherited dbHelper, and the result is returned as JSON. Any failure is logged and returned as a
 * formatted error string.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.SqlScript;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 入库单审核
    /// </summary>
    public class wh_in_approve_request : base_request, IRequest
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_id { get; set; }
        /// <summary>
        /// 审核标记(1;已审核;X:已作废)
        /// </summary>
        public string approve_flag { get; set; }

        /// <summary>
        /// 当请求进来时，调用此方法进行处理
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                // A missing or empty flag defaults to "1". Writing it back to the property also
                // keeps the Replace call on the next line from running on null.
                approve_flag = string.IsNullOrEmpty(approve_flag) ? "1" : approve_flag;
                // All three values have their single quotes doubled before they enter the
                // template, and a null sheet number or approver becomes empty.
                var sql = string.Format(WHSheetHandler.HandleinApprove, (sheet_no ?? string.Empty).Replace("'", "''"), (approve_id ?? string.Empty).Replace("'", "''"), approve_flag.Replace("'", "''"));
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception ex)
            {
                Logs.Error("IN Approve Execute Exception", ex.Message);
                return string.Format(ApiResult.UnLogicTemplate, ApiResult.DBException, string.Format(ApiResult.DBExceptionTemplate, ex.Message), ApiResult.MetohdNameNoExist);
            }
        }

        public string RequestName()
        {
            return RequestNameHandle.WhInApprove;
        }

    }
}
