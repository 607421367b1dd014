/*
 * Runs a paged query for warehouse in/out sheets and returns header rows with their detail lines
 * as JSON. Execute calls PoOrder and serializes its TigerResult. PoOrder builds a filter from
 * whichever request properties are set and has SqlTextSelect produce paged SQL. It appends a
 * detail query from GetDetailSql and a count query, then runs everything as one batch. Detail rows
 * get weight values parsed from remark3 and are attached to headers by sheet_no. Headers left
 * without details are dropped before the page total is computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using System.Data;
using Tiger.DataAccessEx.Common;
using System.Data.Common;
using Tiger.DataAccessEx;
using ObmeNia.Service.Request;

namespace ObmeNia.Service.Request
{
    public class wh_inout_query_request : base_achieve_request, ObmeNia.Service.InterFace.IRequest
    {
        public string branch_no { get; set; }
        public int? approve_flag { get; set; }
        public string search { get; set; }
        public string sup_no { get; set; }
        public string item_no { get; set; }
        public string sheet_no { get; set; }
        /// <summary>
        /// Decides whether the approve_flag clause is applied and whether an oper_id clause is
        /// added.
        /// </summary>
        public string app_quick { get; set; }

        /// <summary>
        /// Chooses which filter clause and which detail query template are used, and is set to PI
        /// when empty.
        /// </summary>
        public string sheettype { get; set; }
        public string db_no { get; set; }

        public string Execute()
        {
            var r = PoOrder();
            return JsonConvert.SerializeObject(r);

        }

        public TigerResult<List<WhInOut>> PoOrder()
        {
            try
            {
                // The tick-count suffix gives each call a different name, so requests a tick apart
                // never share one.
                string tempTable = GetText(501632) + DateTime.Now.Ticks;

                string tableName = GetText(595682);
                // This assignment stays on the request, so GetDetailSql later also sees PI.
                if (string.IsNullOrEmpty(sheettype))
                    sheettype = SheetType.PI.ToString();

                // Clauses are appended as text, and user strings first pass through EscapeSql.
                string filter = GetText(504998);
                if (!string.IsNullOrEmpty(branch_no))
                    filter += string.Format(GetText(596394), EscapeSql(branch_no));
                if (sheettype == SheetType.PI.ToString())
                    filter = filter + GetText(596448);
                if (sheettype == SheetType.IO.ToString())
                    filter = filter + GetText(596544);
                if (!string.IsNullOrEmpty(db_no))
                    filter = filter + GetText(596596) + EscapeSql(db_no) + GetText(267082);
                if (approve_flag.HasValue)
                {
                    // With approve_flag set, the clause is added only when app_quick is empty or
                    // equals one looked-up value; any other app_quick skips it.
                    if (string.IsNullOrEmpty(app_quick) || app_quick == GetText(270174))
                    {
                        filter +=string.Format(GetText(596624), approve_flag);
                    }
                    
                }
                if (!string.IsNullOrEmpty(sheet_no))
                {
                    filter += string.Format(GetText(596682), EscapeSql(sheet_no));
                }
                if(app_quick== GetText(670))
                {
                    // oper_id is inherited from base_achieve_request.
                    filter += string.Format(GetText(596736), oper_id);
                }
                if (!String.IsNullOrEmpty(search)) filter += string.Format(GetText(596784), EscapeSql(search));
                if (!String.IsNullOrEmpty(sup_no)) filter += string.Format(GetText(597190), EscapeSql(sup_no));

                if (!String.IsNullOrEmpty(item_no)) filter += string.Format(GetText(597244), EscapeSql(item_no));

                string columnslist = GetText(597564);
                // The temp name is appended before the text is split on '&' into the array that
                // SqlTextSelect takes.
                string orderby = GetText(597592) + tempTable;

                string groupby = "";
                string keyColumn = GetText(598632);
                // Only approve_flag equal to 1 switches the key column; null or any other value
                // keeps the default.
                if (approve_flag != null)
                    if (approve_flag == 1)
                        keyColumn = GetText(598690);
                List<System.Data.Common.DbParameter> paramsList = new List<DbParameter>();
                // The empty list above is only an initial value, because the out argument replaces
                // it.
                string strSql = new SqlTextSelect(DatabaseType.SqlServer, tableName, filter, groupby, keyColumn, columnslist, orderby.Split('&'), pageSize, page).ToString(out paramsList);

                // Results are read back by index: table 0 holds headers, table 1 details, and an
                // optional table 2 the count, so this order must be kept.
                strSql = strSql + GetText(302316) + tempTable;
                strSql = strSql + GetText(302354) + GetDetailSql(tempTable);
                strSql = strSql + GetText(302364) + tempTable;
                strSql = strSql + GetText(302354) + Utility.Utility.GetCountSql(tableName, filter, groupby, pageSize);

                var dr = DataService.ExecuteDataSet(dbHelper, strSql, paramsList.ToArray());

                // A failed call passes its message and error key straight back.
                if (!dr.Result) return new TigerResult<List<WhInOut>>(false, dr.ErrMessage) { ErrKey = dr.ErrKey };
                // The round trip through JSON maps columns onto WhInOut and WhInOutDetail
                // properties by name.
                string jsonData = JsonConvert.SerializeObject(dr.Data.Tables[0]);
                string jsonDetailData = JsonConvert.SerializeObject(dr.Data.Tables[1]);

                List<WhInOut> orderlist = JsonConvert.DeserializeObject<List<WhInOut>>(jsonData);
                List<WhInOutDetail> detaillist = JsonConvert.DeserializeObject<List<WhInOutDetail>>(jsonDetailData);

                //处理预留字段
                foreach (WhInOutDetail d in detaillist )
                {
                    string remarks = d.remark3;
                    if (!string.IsNullOrEmpty(remarks))
                    {
                        // remark3 holds ';'-separated items, and each item containing a marker has
                        // a text removed and is stored as that weight. A later matching item
                        // overwrites an earlier one.
                        foreach (string item in remarks.Split(';'))
                        {
                            if (item.Contains(GetText(569326)))
                                d.gross_weight = item.Replace(GetText(598782),"");
                            if (item.Contains(GetText(598812)))
                                d.car_weight = item.Replace(GetText(598836), "");
                            if (item.Contains(GetText(598862)))
                                d.total_weight = item.Replace(GetText(598890), "");
                        }
                    }
                }

                foreach (var order in orderlist)
                {
                    if (detaillist != null)
                    {
                        // A header with no matching sheet_no gets an empty array, which leads to
                        // its removal below.
                        WhInOutDetail[] detail = detaillist.Where(a => a.sheet_no == order.sheet_no).ToArray();
                        order.Items = detail;
                    }

                    if (!string.IsNullOrEmpty(search))
                    {
                        // With search set, the total becomes the sum of the detail lines that
                        // passed the search clause in GetDetailSql.
                        order.total_amt = order.Items.Sum(a => a.sub_amt);
                    }
                    if (!string.IsNullOrEmpty(order.sheet_no))
                    {
                        // The first two characters are compared with three looked-up prefixes, and
                        // doc_type stays unchanged when none match.
                        if (order.sheet_no.Substring(0, 2) == GetText(598920))
                            order.doc_type = GetText(598928);
                        if (order.sheet_no.Substring(0, 2) == GetText(598938))
                            order.doc_type = GetText(503220);
                        if (order.sheet_no.Substring(0, 2) == GetText(598946))
                            order.doc_type = GetText(598954);
                    }
                }
                //有一些数据数量和明细表上对不上，筛选已经没有明细的表头
                orderlist.Where(a => a.Items == null || a.Items.Count() == 0)
                        .ToList().ForEach(a=>orderlist.Remove(a));

                // The count of remaining headers is used only when the batch returned no third
                // table.
                int totalCount = orderlist.Count;
                if (dr.Data.Tables.Count > 2)
                    totalCount = (int)dr.Data.Tables[2].Rows[0][GetText(302398)];

                // GetTotal combines page, pageSize and totalCount into the result's Total.
                return new TigerResult<List<WhInOut>>(orderlist) { Total = Utility.Utility.GetTotal(page, pageSize, totalCount) };

            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as a failed result with a fixed error key
                // instead of propagating.
                Logs.Error(GetText(598964), ex.Message);

                return new TigerResult<List<WhInOut>>(false, ex.Message) { ErrKey = GetText(299822)};

            }
        }

        /// <summary>
        /// 获取取明细表信息
        /// </summary>
        private string GetDetailSql(string tb)
        {
            string sql;

            // Any sheet type other than PI or IO yields an empty template, so only the filter text
            // is returned.
            if (sheettype == SheetType.PI.ToString())

                sql = GetText(599012);

            else if (sheettype == SheetType.IO.ToString())

                sql = GetText(601004);

            else

                sql = "";
            // The template's {0} becomes the temp name passed in by PoOrder.
            sql = string.Format(sql, tb);
            // Only the search and item_no clauses are repeated here; sup_no, branch_no and the
            // others are not.
            string filter = GetText(602158);
            if (!String.IsNullOrEmpty(search)) filter += string.Format(GetText(602184), EscapeSql(search));

            if (!String.IsNullOrEmpty(item_no)) filter += string.Format(GetText(602310), EscapeSql(item_no));
            return sql + filter;

        }
        public string RequestName()
        {
            return GetText(602362);
        }

        /// <summary>
        /// Every SQL fragment, marker and message text in this class is resolved from a numeric id
        /// here.
        /// </summary>
        private static string GetText(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }

        /// <summary>
        /// Doubles each single quote, e.g. "a'b" becomes "a''b", and returns null for null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

}
