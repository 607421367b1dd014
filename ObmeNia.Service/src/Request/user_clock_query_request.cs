/*
 * Serves clock-in records: Execute returns a paged DataTable of employee_obj rows with operator
 * names as JSON, and GetImg loads the stored images for one record id. query passes a column list,
 * from, where and order fragments, parameter names and the pageSize and page values to
 * DataService.GetDataForSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using Globals.Result;
using System.Data;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 查询打卡
    /// </summary>
    public class user_clock_query_request : base_achieve_request, IRequest
    {
        public string Execute()
        {
            return JsonConvert.SerializeObject(this.query());
        }
        /// <summary>
        /// 获取打卡记录
        /// </summary>
        /// <returns></returns>
        private TigerResult<DataTable> query()
        {
            string fildes = "eb.id,eb.oper_id,m2.oper_name,eb.branch_no,eb.oper_date,eb.oper_time,eb.flag";
            string from = " from employee_obj eb left join m_oper m2 on eb.oper_id=m2.oper_id ";
            if (!string.IsNullOrEmpty(oper_id))
                from = from + string.Format(" and eb.oper_id='{0}'", oper_id.Replace("'", "''"));
            // Split on '&' into the three names StartDate, EndDate and OperId.
            string paramters = "StartDate&EndDate&OperId";
            // 1=1 is always true, so further conditions can follow as "and" clauses.
            string where = " where 1=1 ";
            string groupby = "";
            string orderby = "  order by eb.id desc ";
            return DataService.GetDataForSql<DataTable>(dbHelper, fildes, from, groupby, orderby, where, paramters.Split(new char[] { '&' }), pageSize, page);
        }

        public List<System.Drawing.Image> GetImg(string id)
        {
            SetDbHelper();
            // A null id gives an empty '' literal, which matches no id.
            string sql = string.Format("select eb.image from employee_obj eb where id='{0}' ", id == null ? null : id.Replace("'", "''"));
            TigerResult<DataTable> v = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            if (!v.Result)
            {
                // A failed lookup becomes an exception carrying ErrKey and ErrMessage joined by a
                // comma.
                throw new Exception(v.ErrKey + "," + v.ErrMessage);
            }
            List<System.Drawing.Image> imggs = new List<System.Drawing.Image>();
            foreach (DataRow dr in v.Data.Rows)
            {
                // Each row's image column is cast to byte[], so a DBNull value makes the cast
                // throw.
                imggs.Add(Globals.TigerConver.BytesToImage((byte[])dr["image"]));
            }
            return imggs;
        }

        public string RequestName()
        {
            return "user_clock_query";
        }
    }
}
