/*
 * Builds one SQL batch that pages sale flows, then loads the matching detail and payment rows and
 * a count, and turns them into PosOrder objects serialized as a JSON TigerResult. Execute calls
 * Orders, which assembles the batch from GetFlowNoSql, GetDetailSql, GetPaySQl and a count query,
 * runs it once, and maps the result tables by position. Orders also sets the totalCount field that
 * Execute reads afterwards. The filter properties flow_no, branch_no, terminal and search are read
 * by the SQL builders, and branch_no and terminal are copied onto each order.
 */
using Globals.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Models;
using System.Data;
using ObmeNia.Service.Utility;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using Tiger.DataAccessEx.Common;
using ObmeNia.Service;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{

    /// <summary>
    /// Request handler that exposes Execute and RequestName; paging inputs page and pageSize and
    /// the dbHelper connection come from the base class.
    /// </summary>
    public class pos_sale_query_request : base_achieve_request, IRequest
    {
		#region base
		
		/// <summary>
		/// Always returns JSON: either the order list with paging totals or a failed TigerResult
		/// carrying the error text.
		/// </summary>
		public string Execute()
        {
            try
            {
                var mdata = new TigerResult<List<PosOrder>>(Orders());
                // Must follow the Orders call on the previous line, because Orders is what sets
                // totalCount.
                mdata.Total = Utility.Utility.GetTotal(page, pageSize, totalCount);
                return JsonConvert.SerializeObject(mdata);
            }
            catch (Exception ex)
            {
                Logs.Error(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508404), ex.Message);
                TigerResult<string> r = new TigerResult<string>(false, ex.Message);
                string err = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508452);
                // Orders joins a database ErrKey and ErrMessage with this same separator, so such
                // failures get the text before the first colon as ErrKey; other errors keep the
                // default key.
                if (ex.Message.Contains(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(676)))
                {
                    err = ex.Message.Split(new char[] { ':' })[0];
                }
                r.ErrKey = err;
                return JsonConvert.SerializeObject(r);
            }
        }

        internal List<PosOrder> Orders()
        {
            try
            {

                // Tick and millisecond suffixes give the work table names per-call variation; the
                // millisecond suffix only ranges 0–999.
                string tb = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(501632) + DateTime.Now.Ticks.ToString();
                string tb_tmp = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508464) + DateTime.Now.Millisecond.ToString();
                //获取流水列表

                StringBuilder sb = new StringBuilder(GetFlowNoSql(tb, tb_tmp));
                // 获取流水对应的明细数据
                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(319760) + GetDetailSql(tb));
                // The pieces are appended in a fixed order because Orders reads the result tables
                // by index: flows, details, payments, then count and shop data.
                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508474) + GetPaySQl(tb));
                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508482) + tb);
                // Count query over tb_tmp; when returned, its first row supplies the real total in
                // place of the page row count.
                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508474) + Utility.Utility.GetCountSql(tb_tmp, "", "", pageSize));

                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508482) + tb_tmp);
                sb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508514));

                string sql = sb.ToString();

                List<PosOrder> orders = new List<PosOrder>();
                List<DbParameter> pl = new List<DbParameter>();

                // The parameter list is empty; every filter value is already embedded in the SQL
                // text.
                var res = Utility.DataService.ExecuteDataSet(dbHelper, sql, pl.ToArray());
                if (!res.Result)
                {
                    throw new Exception(res.ErrKey + zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(676) + res.ErrMessage);
                }

                DataTable dtslip = res.Data.Tables[0];
                string details = JsonConvert.SerializeObject(res.Data.Tables[1]);
                string pays = JsonConvert.SerializeObject(res.Data.Tables[2]);

                // The last result table is treated as shop data whatever the total table count, so
                // its first row names the shop for every order.
                DataTable dtshop = res.Data.Tables[res.Data.Tables.Count - 1];

                // Detail and payment tables are round-tripped through JSON to convert rows into
                // typed lists by column name.
                var list = JsonConvert.DeserializeObject<List<PosDetails>>(details);
                var pay_list = JsonConvert.DeserializeObject<List<PayResult>>(pays);

                foreach (DataRow item in dtslip.Rows)
                {
                    PosOrder po = new PosOrder();
                    po.flow_no = item[zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508692)].ToString();
                    po.oper_name = item[zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508710)].ToString();
                    po.branch_no = branch_no;
                    po.terminal = terminal;

                    if (dtshop.Rows.Count > 0)
                    {
                        po.shop_name = dtshop.Rows[0][zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508732)].ToString();
                    }
                    // Without a terminal filter, the terminal is taken from characters 3–4 of the
                    // flow number, e.g. "AB12345" gives "12"; a flow number shorter than four
                    // characters throws.
                    if (string.IsNullOrEmpty(po.terminal))
                    {
                        po.terminal = po.flow_no.Substring(2, 2);
                    }
                    //明细
                    po.details = list.Where(a => a.flow_no.Trim() == po.flow_no.Trim()).ToArray();
                    //付款
                    po.payment = pay_list.FirstOrDefault(a => a.flow_no.Trim() == po.flow_no.Trim());
                    var fdetail = po.details.FirstOrDefault();
                    if (fdetail != null)
                    {
                        // The salesperson comes from the first detail row only; orders with no
                        // details keep the default.
                        po.sale_man = po.details.FirstOrDefault().sale_man;
                    }

                    // VIP data and operation time are set only when a payment row matches;
                    // otherwise they stay unset.
                    if (po.payment != null)
                    {
                        po.vip = new VipInfo()
                        {
                            vip_no = po.payment.card_id,
                            vip_name = po.payment.vip_name
                        };
                        po.oper_date = po.payment.pay_time;
                    }

                    po.total_amt = po.details.Sum(a => a.sale_amt);
                    po.total_qty = po.details.Sum(a => a.order_qty);
                    // Text summary built from the formatted total quantity, the number of detail
                    // lines and fixed text pieces.
                    po.total_qty2 = string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508754), po.total_qty) + zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(285304) + po.details.Count().ToString() + zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508770);
                    orders.Add(po);
                }
                //总数
                totalCount = dtslip.Rows.Count;
                // With five or more tables the fourth is the count result; the cast needs an int
                // value in its first row, else the error goes to Execute.
                if (res.Data.Tables.Count > 4)
                {
                    totalCount = (int)res.Data.Tables[3].Rows[0][zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(302398)];
                }
                return orders;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
		#endregion

        //获取流水明细
        string GetDetailSql(string tbname)
        {
            #region 明细查询
            // Detail query over the flow table named tbname, narrowed by branch when branch_no is
            // set.
            string sql = string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508776), tbname);

                if (!string.IsNullOrEmpty(branch_no))
                {
                    // Single quotes are doubled so the value stays one SQL string literal; null
                    // and empty both skip this filter.
                    sql += string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(509760), branch_no.Replace("'", "''"));
                }

            return sql;
            #endregion
        }

        /// <summary>
        /// 获取付款查询sql
        /// </summary>
        /// <returns></returns>
        string GetPaySQl(string tbname)
        {
            // Payment query built the same way as the detail query: formatted with tbname, plus an
            // optional branch filter.
            string sql1 = string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(509818), tbname);
                if (!string.IsNullOrEmpty(branch_no))
                {
                    sql1 += string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(510804), branch_no.Replace("'", "''"));
                }

            return sql1;
        }

        /// <summary>
        /// Builds the SQL that fills tb_tmp with the filtered flows, then selects one page of it
        /// into tbname, which the detail and payment queries join against.
        /// </summary>
        string GetFlowNoSql(string tbname, string tb_tmp)
        {
            List<DbParameter> pl = new List<DbParameter>();
            StringBuilder sql_tb = new StringBuilder(string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(510856), tb_tmp));
            if (string.IsNullOrEmpty(flow_no))
            {
                // This piece is added only when no flow number is given, so a search by exact flow
                // number is not limited by it.
                sql_tb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511444));
            }
            if (!string.IsNullOrEmpty(branch_no))
            {
                sql_tb.Append(string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511588), branch_no.Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(flow_no))
            {
                sql_tb.Append(string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511640), flow_no.Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(terminal))
            {
                // The terminal filter compares against branch_no and terminal joined, e.g. branch
                // "01" and terminal "03" give "0103"; an empty branch_no leaves just the terminal.
                sql_tb.Append(string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511688), (branch_no + terminal).Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(search))
            {
                sql_tb.Append(string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511750), search.Replace("'", "''")));
            }
            sql_tb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(511970));
            sql_tb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(319760));
            // Pages tb_tmp by page and pageSize, keyed on the same column Orders later reads as
            // flow_no.
            SqlTextSelect select = new SqlTextSelect(DatabaseType.SqlServer, tb_tmp, "", "", "", zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(508692), new string[] { string.Format(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(512018), tbname) }, pageSize, page);
            sql_tb.Append(select.ToString(out pl));
            sql_tb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(319760));
            sql_tb.Append(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(512074) + tbname);
            return sql_tb.ToString();
        }

        public string RequestName()
        {
            // Fixed identifier for this request type.
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(512106);
        }
        /// <summary>
        /// Exact flow number filter; null or empty means no flow filter.
        /// </summary>
        public string flow_no { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Branch filter, applied to flows, details and payments, and also the prefix for the
        /// terminal filter.
        /// </summary>
        public string branch_no { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set; }
        /// <summary>
        /// Free-text filter; null or empty adds no condition.
        /// </summary>
        public string search {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Terminal filter; when unset, each order's terminal is derived from its flow number.
        /// </summary>
        public string terminal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
