/*
 * Looks up the tally mode configured for a branch, or the system default, and returns it as JSON.
 * getMode runs the default query, appending a branch-specific query when branch_no is set. If the
 * scalar comes back null, it runs the default query alone. It returns either the raw value or
 * serialized error JSON, and Execute tells the two apart by length.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 获取系统或者网点的理货模式配置
    /// </summary>
    public class ta_pick_mode_request : base_request, IRequest
    {
        private string _branch_no;
        /// <summary>
        /// 网点编码
        /// </summary>
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }
        /// <summary>
        /// 获取理货模式 ‘1’拍照理货 ‘2’扫描理货
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            string mode = getMode();
            // Short text is taken as the mode number: "1" has length 1 and is wrapped as
            // TigerResult<int> with Data 1, while a serialized error object is longer and passed
            // through unchanged.
            if (mode.Length < 5)
            {
                return JsonConvert.SerializeObject(new TigerResult<int>(Convert.ToInt32(mode)));
            }
            return mode;
        }
        /// <summary>
        /// 查询理货模式
        /// </summary>
        /// <returns></returns>
        public string getMode()
        {
            string sql = Globals.SqlScript.ta_pick_mode_getModeDefault;
            if (string.IsNullOrEmpty(branch_no) == false)
            {
                sql = sql + string.Format(Globals.SqlScript.ta_pick_mode_getMode, branch_no.Replace("'", "''"));
            }
            // No parameters are needed because any branch value is already formatted into the SQL
            // text with its quotes doubled.
            SqlParameter[] s = new SqlParameter[0];
            TigerResult<object> result = DataService.ExecuteScalar(dbHelper, sql, s);
            if (result.Result == false)
            {
                return JsonConvert.SerializeObject(result);
            }
            if (result.Data == null)
            {
                // On a null scalar the default script is run again on its own; a failure or null
                // from that retry is returned as serialized JSON.
                result = DataService.ExecuteScalar(dbHelper, Globals.SqlScript.ta_pick_mode_getModeDefault, s);
                if (result.Result == false || result.Data == null)
                {
                    return JsonConvert.SerializeObject(result);
                }
            }
            return result.Data.ToString();
        }
        /// <summary>
        /// 获取请求的名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "ta_pick_mode_request";
        }
    }
}
