/*
 * Answers a point-of-sale batch order query: it builds a filtered, paged SQL Server query over
 * pos_batch_sale_m, sends it as one batch together with a detail query and a count query, and
 * returns the matching orders with their detail lines. Order builds the filter and the batch,
 * GetDetailSql joins the page's header rows, stored in a table named per call, to their detail
 * lines, and EscapeSql doubles quotes in text placed into the SQL. Execute is the entry point and
 * serializes the result of Order to JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx.Common;
using Globals.Result;

namespace ObmeNia.Service.Request
{
    public class pos_batch_order_query_request : base_achieve_request, IRequest
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }       //网点编号
        public string cust_no { get; set; }
        /// <summary>
        /// Used in three places: as a sheet_no substring filter on headers, as a match on detail
        /// goods in GetDetailSql, and as the switch that makes Order compute total_amt.
        /// </summary>
        public string search { get; set; }
        public string approve { get; set; }

        /// <summary>
        /// 执行Request
        /// </summary>
        /// <returns>执行结果Json字符串</returns>
        public string Execute()
        {
            return JsonConvert.SerializeObject(Order());
        }

        /// <summary>
        /// 货架单据查询
        /// </summary>
        public TigerResult<List<PosBatchSale>> Order()
        {
            try
            {
                // The tick suffix gives calls made in different ticks different table names for
                // the page rows.
                string tepname = "@TID#" + DateTime.Now.Ticks;
                string tableName = "pos_batch_sale_m batch ";
                StringBuilder where = new StringBuilder();
                where.Append(" where batch.doc_type in ('OB','OI') ");
                if (!String.IsNullOrEmpty(branch_no))
                {
                    where.Append(string.Format(" and batch.branch_no='{0}'", EscapeSql(branch_no)));
                }

                if (!String.IsNullOrEmpty(approve))
                {
                    // The parsed value is discarded; text that does not parse as a 32-bit integer
                    // throws here and ends the query before approve reaches the clause.
                    Convert.ToInt32(approve);
                    where.Append(string.Format(" and batch.approve='{0}'", approve));
                }

                if (!String.IsNullOrEmpty(sheet_no))
                {
                    where.Append(string.Format(" and batch.sheet_no = '{0}'", EscapeSql(sheet_no)));
                }

                if (!String.IsNullOrEmpty(search))
                {
                    where.Append(string.Format(" and batch.sheet_no like '%{0}%'", EscapeSql(search)));
                }

                if (!String.IsNullOrEmpty(cust_no))
                {
                    where.Append(string.Format(" and cust_no='{0}'", EscapeSql(cust_no)));
                }

                string keyField = "sheet_no";
                // The select list ends with "into" the per-call table, so the paged select stores
                // the page rows there rather than returning them; fields contains no '&', so Split
                // yields a single element.
                string fields = "batch.sheet_no,batch.approve,convert(varchar(10),batch.doc_date,120) as doc_date,batch.create_by,batch.cust_no,batch.cust_name,batch.approve_date," +
                    "batch.memo,batch.branch_no,batch.doc_type,batch.create_time,batch.posted_by,batch.posted_time,batch.approve_by,'' as doc_type into " + tepname;
                string groupBy = "";
                string orderBy = "batch.create_time desc";

                List<DbParameter> dbParams = new List<DbParameter>();
                string sql1 = new SqlTextSelect(DatabaseType.SqlServer2005, tableName, where.ToString(), groupBy, orderBy, keyField, fields.Split('&'), pageSize, page).ToString(out dbParams);
                // The batch must keep this order: the select returns the headers as table 0, the
                // detail query reads the stored page as table 1, the delete empties it and returns
                // no rows, and the count query gives table 2.
                sql1 = sql1 + ";" + "select * from " + tepname;
                sql1 = sql1 + ";" + GetDetailSql(tepname);
                sql1 = sql1 + ";" + "delete from " + tepname;
                sql1 = sql1 + ";" + Utility.Utility.GetCountSql(tableName, where.ToString(), groupBy, pageSize);
                TigerResult<DataSet> ixdenexResult = DataService.ExecuteDataSet(dbHelper, sql1, dbParams.ToArray());
                if (!ixdenexResult.Result)
                {
                    return new TigerResult<List<PosBatchSale>>(false, ixdenexResult.ErrMessage) { ErrKey = ixdenexResult.ErrKey };
                }
                // Each DataTable is turned into JSON and back so that columns map onto
                // PosBatchSale and PosBatchSaleDetail properties by name.
                string jsonstr = JsonConvert.SerializeObject(ixdenexResult.Data.Tables[0]);
                string jsonstr2 = JsonConvert.SerializeObject(ixdenexResult.Data.Tables[1]);

                var orderlist = JsonConvert.DeserializeObject<List<PosBatchSale>>(jsonstr);
                var details = JsonConvert.DeserializeObject<List<PosBatchSaleDetail>>(jsonstr2);

                foreach (var item in orderlist)
                {
                    if (details != null)
                    {
                        // Each header gets the detail rows whose sheet_no equals its own.
                        PosBatchSaleDetail[] paysaledetail = details.Where(a => a.sheet_no == item.sheet_no).ToArray();
                        item.details = paysaledetail;
                    }
                    // total_amt is recomputed from detail lines only when search is set; total_qty
                    // is always the sum of the attached lines.
                    if (!string.IsNullOrEmpty(search))
                    {
                        item.total_amt = item.details.Sum(e => e.sale_amt);
                    }
                    item.total_qty = item.details.Sum(e => e.sale_qty);

                    if (!string.IsNullOrEmpty(item.sheet_no))
                    {
                        // The label comes from the first two characters of sheet_no; for example
                        // "OB0001" gives the OB label, and a prefix not in the switch leaves
                        // doc_type as loaded.
                        string str = item.sheet_no.Substring(0, 2);
                        switch (str)
                        {
                            case "OB":
                                item.doc_type = "便利店单";
                                break;
                            case "OI":
                                item.doc_type = "货架单";
                                break;
                            case "OT":
                                item.doc_type = "其他";
                                break;
                        }
                    }
                }
                // ToList takes a snapshot first, so headers with no detail lines can be removed
                // without changing the sequence being enumerated.
                orderlist.Where(e => !(e.details != null && e.details.Count() > 0)).ToList().ForEach(e => orderlist.Remove(e));

                totalCount = orderlist.Count();

                // When the count query returned its table, its totalcount replaces the count
                // above; that figure counts headers matching the where clause, including any just
                // removed for having no details.
                if (ixdenexResult.Data.Tables.Count > 2)
                {
                    totalCount = (int)ixdenexResult.Data.Tables[2].Rows[0]["totalcount"];
                }

                return new TigerResult<List<PosBatchSale>>(orderlist) { Total = ObmeNia.Service.Utility.Utility.GetTotal(page, pageSize, totalCount) };
            }
            catch (Exception ex)
            {
                // The message is logged under "order.query" and the exception is rethrown to the
                // caller.
                Logs.Error("order.query", ex.Message);
                throw ex;
            }
        }

        private string GetDetailSql(string tepname)
        {
            string sql = "";
            // The tepname table holds only the current page of headers, so detail lines are
            // fetched for those sheets alone.
            sql = string.Format(" select sync.time_log,sync.sheet_no,batch.branch_no,w.description as sale_warehouse_name,de.description as sale_dept_name,dbo.f_GetVipSql(sync.cust_no,sync.doc_date) as cust_no,sync.cust_name,detail.sale_qty,sync.sale_amt, goodname.goods_name," +
                  "sync.doc_type,bar.price,sync.barcode,sync.goods_no,pr.prdt_name,sync.doc_date,batch.memo from {0} batch " +
                  " inner join pos_batch_sale_d detail on batch.sheet_no = detail.sheet_no" +
                  " left join rec_sync_slip sync on sync.sheet_no=detail.order_no_b" +
                  " left join warehouse w on w.description=sync.warehouse_no" +
                  " left join department de on de.description=sync.dept_no" +
                  " left join zensaza_good_price bar on sync.barcode=bar.barcode" +
                  " left join (select barcode, goods_no, max(goods_name) as goods_name from rec_sync_slip where doc_type in ('XSA','XST') group by barcode, goods_no) goodname" +
                  " on sync.barcode = goodname.barcode and sync.goods_no = goodname.goods_no" +
                  " left join product pr on pr.prdt_no=sync.goods_no ", tepname);

            // The SQL ends inside the ON clause of the left join to product, so these conditions
            // extend that join condition and decide which product row joins, not which detail rows
            // are returned.
            if (!String.IsNullOrEmpty(search))
            {
                sql = sql + string.Format(" and sync.pos_goods_no=detail.barcode and sync.goods_no=detail.goods_no "
                 + "and (pr.prdt_no like '%{0}%' or detail.barcode like '%{0}%' or sync.goods_no like '%{0}%' or pr.prdt_name like '%{0}%' or goodname.goods_name like '%{0}%') ", EscapeSql(search));
            }
            return sql;
        }

        public string RequestName()
        {
            return "pos_batch_order_query";
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, for
            // example O'Neil becomes O''Neil; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
