/*
 * Generates tally data by calling a stored procedure with a sheet number, three comma-separated
 * code lists and the operator id, returning the result serialized as JSON. Execute first rejects
 * an empty sheet number with a TigerResult error, then strips single quotes from the lists, logs
 * the parameter set at debug level and runs the procedure. Exceptions from the procedure call are
 * logged and returned as a JSON object with an ErrMessage field.
 */
using Globals;
using Globals.Result;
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
    /// 调用存储过程生成理货数据
    /// </summary>
    public class ta_pick_create_request : base_request, IRequest
    {
        private string _sheet_no;
        private string _route_no_list;
        private string _branch_no_list;
        private string _pick_gp_list;
        /// <summary>
        /// 单据号 ‘P1811230001’
        /// </summary>
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }
        /// <summary>
        /// 路线编码，多行用逗号隔开
        /// </summary>
        public string route_no_list
        {
            get
            {
                return _route_no_list;
            }
            set
            {
                _route_no_list = value;
            }
        }
        /// <summary>
        /// 开单网点编码，多行用逗号隔开
        /// </summary>
        public string branch_no_list
        {
            get
            {
                return _branch_no_list;
            }
            set
            {
                _branch_no_list = value;
            }
        }
        /// <summary>
        /// 理货方作业组编码，多行用逗号隔开
        /// </summary>
        public string pick_gp_list
        {
            get
            {
                return _pick_gp_list;
            }
            set
            {
                _pick_gp_list = value;
            }
        }
        /// <summary>
        /// 调用存储过程生成理货数据
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            // A missing sheet number is reported before any database work, with ErrKey set to the
            // procedure's script name.
            if (string.IsNullOrEmpty(sheet_no))
            {
                TigerResult<string> result = new TigerResult<string>();
                result.ErrKey = Globals.SqlScript.ta_pick_create_sheetBtn;
                result.ErrMessage = "找不到单据号";
                return JsonConvert.SerializeObject(result);
            }
            string sql = Globals.SqlScript.ta_pick_create_sheetBtn;
            // Quotes are removed rather than doubled, so a list such as 'R1','R2' is sent as
            // R1,R2.
            branch_no_list = branch_no_list.Replace("'", "");
            route_no_list = route_no_list.Replace("'", "");
            pick_gp_list = pick_gp_list.Replace("'", "");
            try
            {
                // The debug line shows the call in @name='value' form using the already stripped
                // lists.
                Logs.Debug(sql, string.Concat("@sheet_no='", sheet_no, "',@route_no_list='", route_no_list, "',@branch_no_list='", branch_no_list, "',@pick_gp_list='", pick_gp_list,
                    "',@oper_id='", oper_id, "'"));
                // Values are handed to the procedure in this fixed order: sheet_no, route_no_list,
                // branch_no_list, pick_gp_list, oper_id.
                return JsonConvert.SerializeObject(DataService.ExecuteProcedureNonQuery(dbHelper, sql, sheet_no, route_no_list, branch_no_list, pick_gp_list, oper_id));
            }
            catch (Exception e)
            {
                Logs.Error(Globals.SqlScript.ta_pick_create_sheetBtn, e.Message);
                return string.Concat("{\"ErrMessage\":\"", string.Format("{0}", e.Message), "\"}");
            }
        }
        /// <summary>
        /// 获取请求的名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // The reported name is ta_pick_create_sheetRequest, a different script key from the
            // one Execute runs.
            return Globals.SqlScript.ta_pick_create_sheetRequest;
        }
    }
}
