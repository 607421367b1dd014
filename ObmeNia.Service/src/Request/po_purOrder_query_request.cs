/*
 * Answers a paged purchase-order query as JSON. PoOrder builds one escaped WHERE clause over
 * sn_onlineorder from the filter properties, then sends a single SQL batch. The batch gets a page
 * of orders, their line items from sn_orderGoods (built by GetDetailSql) and a total count. The
 * orders are then rebuilt from the result tables with their items attached. GetDetailSql must run
 * after the order filter is built, because it can clear order_status, which changes how the line
 * items are filtered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using Tiger.DataAccessEx.Common;

using Newtonsoft.Json;
using ObmeNia.Service.Utility;

using Globals.Result;
using Globals.Se2Key;


namespace ObmeNia.Service.Request
{
    public class po_purOrder_query_request : base_achieve_request, IRequest
    {
        public string branch_no { get; set; }
        public string order_status { get; set; }
        public string search { get; set; }
        public string sup_no { get; set; }
        public string item_no { get; set; }
        public string sheet_no { get; set; }

        public string Execute()
        {
            var result = PoOrder();

            return JsonConvert.SerializeObject(result);

        }

        public TigerResult<List<PoOrder>> PoOrder()
        {
            try
            {
                List<Models.PoOrder> orderlist;

                // The generated key plus the current tick count names the table that the later
                // statements in the batch read, join and drop, so each call uses a different name.
                String KEY = IxdenexSe2Key.Se2Key(299990);
                String branch_noKey = KEY + DateTime.Now.Ticks;//主键ID

                string tb = "sn_onlineorder";
                string where = " status>0 ";
                if (!string.IsNullOrEmpty(branch_no))
                {
                    where += string.Format(" and branch_no='{0}' ", SqlText(branch_no));
                }

                if (!String.IsNullOrEmpty(order_status))

                {
                    // A non-numeric order_status throws here and ends in the catch block's failure
                    // result; for example, "0" or "-1" becomes pay_status<=0 and "2" becomes
                    // pay_status>0.
                    var status = Convert.ToInt32(order_status);
                    where += string.Format(" and pay_status{0} 0 ", (status <= 0) ? "<=" : ">");
                }
                if (!String.IsNullOrEmpty(sheet_no))
                {
                    where += string.Format(" and sheet_no like '%{0}%' ", SqlText(sheet_no));
                }
                if (!String.IsNullOrEmpty(search))
                {
                    where += string.Format(" and (branch_no like '%{0}%' or sheet_no like '%{0}%' or customer_name like '%{0}%' or item_no like '%{0}%') ", SqlText(search));
                }
                if (!String.IsNullOrEmpty(sup_no))
                {
                    where += string.Format(" and sup_no='{0}'", SqlText(sup_no));
                }
                // Filters by item through a subquery, so an order matches if any of its live lines
                // carries the item.
                if (!String.IsNullOrEmpty(item_no))
                {
                    where += string.Format(" and sheet_no in (select DISTINCT  sheet_no from sn_orderGoods where status>0  and item_no='{0}')", SqlText(item_no));
                }

                string outstr = "";
                string orderBy = " ORDER BY created_at  DESC ";
                // With no '&' in the key, this gives one element: the table name.
                string[] groups = ("ident" + branch_noKey).Split(new char[] { '&' });

                List<DbParameter> plist = new List<DbParameter>();

                // Escaped text is inlined into the WHERE clause; plist holds whatever parameters
                // the paging builder produces.
                string sql = new SqlTextSelect(DatabaseType.SqlServer, tb, where, outstr, orderBy, null, groups, pageSize, page).ToString(out plist);
                // The statement order matters: read the table, join the details against it before
                // the drop, then count with the same WHERE clause.
                sql += "; select * from ident" + branch_noKey;
                sql += ";" + GetDetailSql(branch_noKey);
                sql += "; drop table  ident" + branch_noKey;
                sql += ";" + Utility.Utility.GetCountSql(tb, where, outstr, pageSize);
                var ds = DataService.ExecuteDataSet(dbHelper, sql, plist.ToArray());

                if (!ds.Result)
                {
                    return new TigerResult<List<PoOrder>>(false, ds.ErrMessage) { ErrKey = ds.ErrKey };
                }

                // Tables are taken by position: orders first, then line items, then the count when
                // there is a third table.
                var str = JsonConvert.SerializeObject(ds.Data.Tables[0]);
                var orderList = JsonConvert.SerializeObject(ds.Data.Tables[1]);

                orderlist = JsonConvert.DeserializeObject<List<Models.PoOrder>>(str);

                var orderDita = JsonConvert.DeserializeObject<List<Models.PoOrderDetail>>(orderList);
                foreach (var order in orderlist)
                {
                    if (orderDita != null)
                    {
                        // Links lines to their order by sheet_no; an order with no matching lines
                        // gets an empty array.
                        var items = orderDita.Where(a => a.sheet_no == order.sheet_no).ToArray();
                        order.Items = items;
                    }

                    if (!String.IsNullOrEmpty(search))
                    {
                        // With a text search, the order total becomes the sum of only the lines
                        // that passed the detail search filter.
                        order.total_amt = order.Items.Sum(a => a.sub_amt);

                    }
                }
                // Drops orders with no surviving lines, for example when the search matched the
                // order header but none of its items.
                orderlist.Where(a => (a.Items == null || a.Items.Count() == 0)).ToList().ForEach(e => { orderlist.Remove(e); });
                totalCount = orderlist.Count();
                if (ds.Data.Tables.Count > 2)
                {
                    // The count query, when it returns, replaces the in-memory count. It counts
                    // header rows, so orders dropped above are still included.
                    totalCount = (int)ds.Data.Tables[2].Rows[0]["count"];
                }

                return new TigerResult<List<Models.PoOrder>>(orderlist) { Total = Utility.Utility.GetTotal(page, pageSize, totalCount) };
            }
            catch (Exception e)
            {
                Logs.Error("error：", e.Message);
                // Any exception, including a bad order_status, comes back as a failure result with
                // this fixed key instead of being thrown.
                return new TigerResult<List<PoOrder>>(false, e.Message) { ErrKey = "IxdenexSe201906911440401" };

            }
        }

        private string GetDetailSql(string tb)
        {
            // Joins line items to the distinct sheet numbers in the named table, so only lines of
            // the current page are returned; track_name turns status values 1 to 4 into labels.
            string sql = string.Format(@"select  row_number() over(order by i.row_id asc)Row,i.row_id,i.item_no,i.item_noBaseID,
			i.item_name,i.item_nameBaseID,i.unit_no,i.qty,i.p_amt,i.d_amt,i.total_amt,i.status as track_status,
			case i.status when 1 then '待接收' when 2 then '配货中' when 3 then '已配齐' when 4 then '已出库' ELSE '' END as track_name ,
			i.where_code_no,i.created_staff_no,i.created_at,i.modified_staff_no,i.modified_at, i.order_valid_dateless,
			i.sheet_no,i.sheet_noBaseID,i.sup_no,i.sup_noBaseID,i.batch_no_baseId, i.brand_noBaseID,i.discount,i.sp_msg,i.item_specBaseID,
			i.alarm_date,i.begin_valid_date,i.batch_no,i.brand_no,i.sale_f_price,i.total_6,i.total_7,
			i.isgift,i.branch_no,i.total_pre_amt,i.sale_price,i.sp_pro_baseID,i.cost_price,i.prescription_id,
			i.sp_proID,i.pro_guide,i.payment_amount_received,i.payment_amount_unreceive,i.adv_payment_amount,
			i.pdscale,i.detail_id,i.unit_noBaseID,i.pack_unit,i.pack_multiple,i.pack_unitBaseID,i.pack_unit_qty,i.min_unit,i.sup_idno,
            cast(i.remark_starus as bit) as remark_starus,i.g_delivery_price,i.order_num,i.del_order_num,i.stock_cost_total,sp_incentives_rule,sp_incentives_amount
			from sn_orderGoods i
			,(select distinct(sheet_no) s_sheet_no from {0} )s where s.s_sheet_no = i.sheet_no ", tb);
            string where = " and i.status>0 ";
            if (!string.IsNullOrEmpty(search))
            {
                where += string.Format(" and (i.item_no like '%{0}%' or i.item_name like '%{0}%') ", SqlText(search));
            }
            // "-1" keeps only lines with total_pre_amt>0. It then clears order_status on the
            // object itself, so the checks below treat it as empty.
            if (order_status == "-1")
            {
                where += " and i.total_pre_amt>0 ";
                order_status = "";
            }
            // With an item filter and a status, for example "2", lines are filtered by
            // pay_status>0 and not by item number.
            if (!string.IsNullOrEmpty(item_no) && !string.IsNullOrEmpty(order_status))
            {
                var status = Convert.ToInt32(order_status);
                where += string.Format(" and pay_status{0} 0 ", (status <= 0) ? "<=" : ">");
            }
            if (!string.IsNullOrEmpty(item_no))
            {
                // The exact item_no match on lines applies only when the status is empty
                // (including after "-1" was cleared) or "0".
                if (string.IsNullOrEmpty(order_status) || order_status == "0")
                {
                    where += string.Format(" and i.item_no='{0}' ", SqlText(item_no));
                }
            }
            return sql + where;
        }

        public string RequestName()
        {
            return "po_purOrder_query";
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so values can sit inside quoted SQL literals; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
