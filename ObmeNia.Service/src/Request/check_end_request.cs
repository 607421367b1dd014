/*
 * Ends a stock count by running the stored procedure prc_check_end_save_3 with the count number
 * and the operator id as the changing user. It returns the procedure's execution result serialized
 * as JSON. Both values are passed as SQL parameters rather than pasted into the statement text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data.SqlClient;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 盘点结束
    /// </summary>
    internal class check_end_request:base_request
    {
        /// <summary>
        /// 盘点单号
        /// </summary>
        internal string check_no { get; set; }
        
        /// <summary>
        /// 执行。
        /// </summary>
        /// <returns></returns>
        internal string Execute()
        {
            string sql = "";

            List<SqlParameter> pars = new List<SqlParameter>();

            string msg = "exec prc_check_end_save_3";

            sql = msg + " @check_no = @check_no,@chg_user = @chg_user";

            pars.Add(Utility.Utility.CreateDbParameter("@check_no", this.check_no));

            pars.Add(Utility.Utility.CreateDbParameter("@chg_user", this.oper_id));

            // Uses whatever dbHelper the base request already holds, because this method does not
            // call SetDbHelper itself.
            return JsonConvert.SerializeObject(ObmeNia.Service.Utility.DataService.ExecuteNonQuery(this.dbHelper, sql, pars.ToArray()));
        }
        

        /// <summary>
        /// 获取当前请求的名称(用于生成业务日志描述)。
        /// </summary>
        /// <returns>当前请求的名称(用于生成业务日志描述)。</returns>
        internal string RequestName()
        {
            return "盘点结束";
        }
    }
}
