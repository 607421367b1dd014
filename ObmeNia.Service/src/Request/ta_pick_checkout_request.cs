/*
 * Runs the checkout SQL script for one work-flow record and returns the database call's result as
 * JSON text. The caller sets flow_id and check_out, then calls Execute, which formats both values
 * into the script held in Globals.SqlScript; any exception is logged and returned as a JSON object
 * with an ErrMessage field.
 */
using Globals;
using Newtonsoft.Json;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 调用数据库完成出库功能
    /// </summary>
    public class ta_pick_checkout_request : base_request, IRequest
    {
        private int _flow_id;
        private string _check_out;
        /// <summary>
        /// 作业流水表编号
        /// </summary>
        public int flow_id
        {
            get
            {
                return _flow_id;
            }
            set
            {
                _flow_id = value;
            }
        }
        /// <summary>
        /// 网点编码
        /// </summary>
        public string check_out
        {
            get
            {
                return _check_out;
            }
            set
            {
                _check_out = value;
            }
        }
        /// <summary>
        /// 执行出库
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                // Single quotes in check_out are doubled so the value stays inside a quoted SQL
                // literal, e.g. A'1 becomes A''1; a null check_out is formatted as an empty
                // string.
                string sql = string.Format(Globals.SqlScript.ta_pick_checkout_checkoutBtn, flow_id, check_out == null ? null : check_out.Replace("'", "''"));
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception e)
            {
                Logs.Error(Globals.SqlScript.ta_pick_checkout_checkoutBtn, e.Message);
                return string.Concat("{\"ErrMessage\":\"", string.Format("{0}", e.Message), "\"}");
            }
        }
        /// <summary>
        /// 获取请求的名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // The script text itself serves as the request name.
            return Globals.SqlScript.ta_pick_checkout_checkoutBtn;
        }
    }
}
