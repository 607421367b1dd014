/*
 * Loads allot plan data for one branch through a stored procedure and returns it as a JSON string.
 * Execute first replaces the date window with the last three years. It then picks the procedure by
 * the reload flag and passes the dates, branch and operator as parameters. A successful DataSet is
 * serialized to JSON and stored inside a TigerResult, which is serialized again. Procedure
 * failures return the failed result object itself, while exceptions are logged and returned as
 * plain text rather than JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 调拨计划-新增
    /// </summary>
    public class ta_allot_plan_create_request : base_request, Service.InterFace.IRequest
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }

        /// <summary>
        /// 申请单位
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 刷新
        /// </summary>
        public string reload { get; set; }

        public string Execute()
        {
            // Default procedure, used unless reload is exactly "1".
            string sqlproc = "sp_ta_ui_allotplaninfogettemp";
            Globals.Result.TigerResult<System.Data.DataSet> ds=null;

            // This must run before the parameters are built, because it overwrites any start_date
            // or end_date the caller supplied.
            getTimeInterval();//获取近三年的日期期限。
            if (!string.IsNullOrEmpty(reload) && reload == "1")
            {
                sqlproc = "sp_ta_ui_allotplaninfoget";
            }
  
            try
            {
                var ps = new List<System.Data.Common.DbParameter>();
                ps.Add(Utility.Utility.CreateDbParameter("@pass_in_date_from",start_date));
                ps.Add(Utility.Utility.CreateDbParameter("@pass_in_date_end", end_date));
                ps.Add(Utility.Utility.CreateDbParameter("@branch_no", branch_no));
                // oper_id and dbHelper are inherited from base_request.
                ps.Add(Utility.Utility.CreateDbParameter("@oper_id", oper_id));
                ds = Utility.DataService.ExecuteProcedureDataSet(dbHelper, sqlproc, ps.ToArray());

                if (ds.Result)
                {
                    // A successful call that returns no tables is still reported as a failure,
                    // with Tag false.
                    if (ds.Data.Tables.Count == 0)
                    {
                        Globals.Result.TigerResult<string> s = new Globals.Result.TigerResult<string>(false, "没有数据返回");
                        s.Tag = false;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(s);
                    }
                    else
                    {
                        Globals.Result.TigerResult<string> s = new Globals.Result.TigerResult<string>();
                        s.Result = true;
                        s.Tag = true;
                        if (reload == "1")
                        {
                            // Data holds JSON text, so the outer JSON carries it as an escaped
                            // string and clients must parse it twice.
                            s.Data = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Data);
                        }
                        else
                        {
                            s.Data = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Data);
                        }
                        return Newtonsoft.Json.JsonConvert.SerializeObject(s);
                    }
                }
                else
                {
                    // The failed TigerResult<DataSet> is serialized as is, so its shape differs
                    // from the TigerResult<string> returned on success.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ds);
                }

            }
            catch (Exception ef)
            {
                Tool.Logs.Error("ta_allot_plan_create_request", ef.Message);
                // The error is plain text, not JSON, so callers must handle both response shapes.
                return string.Concat("", string.Format("系统错误：{0}", ef.Message), "");
            }

        }

        /// <summary>
        /// 获取近三年的时间范围。
        /// </summary>
        private void getTimeInterval()
        {
            DateTime date = DateTime.Now;

            // AddYears keeps the month and day; for 29 February it yields 28 February of a
            // non-leap year.
            date = date.AddYears(-3);

            // The fixed time suffixes make the window cover whole days, from midnight three years
            // back to the last second of today.
            start_date = date.ToString("yyyy-MM-dd") + " " + "00:00:00";

            date = DateTime.Now;
            end_date = date.ToString("yyyy-MM-dd") + " " + "23:59:59";


        }

        public string RequestName()
        {
            return "ta_allot_plan_create_request";
        }
    }
}
