/*
 * Runs a paged query for batch sale sheets and returns them as JSON. Order builds one SQL batch
 * from the filter properties and runs it as a data set. It maps the first table to sale headers
 * and the second to detail lines, and attaches each sheet's lines to its header. Headers with no
 * lines are dropped. The total count comes from a third table when there is one, and otherwise
 * from the headers that remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globals.Result;
using ObmeNia.Service.InterFace;
using System.Data.Common;
using Tiger.DataAccessEx.Common;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
namespace ObmeNia.Service.Request
{
    public class pos_batch_sale_query_request : base_achieve_request, IRequest
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string cust_no { get; set; }
        public string search { get; set; }
        public string approve { get; set; }
        /// <summary>
        /// Serializes whatever Order returns, including a failure result that carries ErrMessage
        /// and ErrKey.
        /// </summary>
        public string Execute()
        {
            return JsonConvert.SerializeObject(  Order());
        }
        public TigerResult<List<PosBatchSale>> Order()
        {
            try
            {
                string id = "";
                // With id empty, temp is just the tick count, so it differs between calls;
                // GetDetailSql treats it as a table reference aliased a.
                var temp = id + DateTime.Now.Ticks.ToString();
                #region SQL 處理
                string tableSql = "";
                string whereSql = "";
                if (!string.IsNullOrEmpty(branch_no))
                {
                    whereSql += string.Format("", SqlText(branch_no));
                }
                if (!string.IsNullOrEmpty(approve))
                {
                    // The result is discarded, but a non-integer value throws here, so approve is
                    // not added to the SQL and the catch block logs and rethrows.
                    Convert.ToInt32(approve);
                    whereSql += string.Format("", approve);
                }
                if (!string.IsNullOrEmpty(sheet_no))
                {
                    whereSql += string.Format("", SqlText(sheet_no));
                }
                if (!string.IsNullOrEmpty(search))
                {
                    whereSql += string.Format("", SqlText(search));
                }
                if (!string.IsNullOrEmpty(cust_no))
                {
                    whereSql += string.Format("", SqlText(cust_no));
                }
                string sortSql = "";
                string tempSql = "" + temp;
                string groupSql = "";
                string fieldSql = "";
                var parameters = new List<DbParameter>();
                // tempSql holds only digits, so Split('&') yields a one-element array; ToString
                // replaces the parameter list created above.
                string sqlSql = new SqlTextSelect(DatabaseType.SqlServer, tableSql, whereSql, groupSql, fieldSql, sortSql, tempSql.Split('&'), pageSize, page).ToString(out parameters);
                sqlSql = sqlSql + "" + temp;
                sqlSql = sqlSql + "" + GetDetailSql(temp);
                sqlSql = sqlSql + "" + temp;
                sqlSql = sqlSql + "" + Utility.Utility.GetCountSql(tableSql, whereSql, groupSql, pageSize);
                #endregion
                var IResultDataSet = DataService.ExecuteDataSet(dbHelper, sqlSql, parameters.ToArray());
                if (!IResultDataSet.Result)
                {
                    return new TigerResult<List<PosBatchSale>>(false, IResultDataSet.ErrMessage) { ErrKey = IResultDataSet.ErrKey };
                }
                // Round-tripping each DataTable through JSON maps its columns to same-named model
                // properties.
                var orderJson = JsonConvert.SerializeObject(IResultDataSet.Data.Tables[0]);
                var detailJson = JsonConvert.SerializeObject(IResultDataSet.Data.Tables[1]);
                var orderlist = JsonConvert.DeserializeObject<List<PosBatchSale>>(orderJson);
                var details = JsonConvert.DeserializeObject<List<PosBatchSaleDetail>>(detailJson);
                foreach (var order in orderlist)
                {
                    if (details != null)
                    {
                        // Lines are matched to a header by exact sheet_no equality.
                        order.details = details.Where(a => a.sheet_no == order.sheet_no).ToArray();
                    }

                    // Only with a search filter is total_amt recomputed from the matched lines;
                    // otherwise the header's own value is kept.
                    if (!string.IsNullOrEmpty(search))
                    {
                        order.total_amt = order.details.Sum(a => a.sale_amt);
                    }
                    order.total_qty = order.details.Sum(a => a.sale_qty);

                    if (!string.IsNullOrEmpty(order.sheet_no))
                    {
                        // The first two characters of sheet_no choose doc_type; any other prefix
                        // leaves doc_type unchanged.
                        switch (order.sheet_no.Substring(0, 2))
                        {
                            case SheetKind.OD:
                                order.doc_type = "重寄";
                                break;
                            case SheetKind.PD:
                                order.doc_type = "補出";
                                break;
                            case SheetKind.BN:
                                order.doc_type = "暗查";
                                break;
                            default:
                                break;
                        }
                    }
                }
                // ToList copies the matches first, so removing from orderlist does not alter the
                // sequence being enumerated.
                orderlist.Where(a => a.details == null || a.details.Count() == 0).ToList().ForEach(e => orderlist.Remove(e));
                // For example, 20 headers with 3 lacking lines give 17, unless a third table
                // supplies row 0's totalCount.
                totalCount = orderlist.Count();
                if (IResultDataSet.Data.Tables.Count > 2)
                {
                    totalCount = (int)IResultDataSet.Data.Tables[2].Rows[0]["totalCount"];
                }
                return new TigerResult<List<PosBatchSale>>(orderlist)
                {
                    Total = Utility.Utility.GetTotal(page, pageSize, totalCount)
                };
            }
            catch (Exception ex)
            {
                Logs.Error("Post_Batch_Order_Query", ex.Message);
                // Callers of Execute receive the exception after it is logged.
                throw ex;
            }


        }
        /// <summary>
        /// Appends alias a to tb, adds an escaped search match on sheet_no or nick_name when search
        /// is set, and ends with a closing parenthesis either way.
        /// </summary>
        private string GetDetailSql(string tb)
        {
            string LeftSql;
            LeftSql = tb + " a ";

            if (!string.IsNullOrEmpty(search))
            {
                LeftSql += String.Format(@" and (a.sheet_no like '%{0}%'
                                or a.nick_name like '%{0}%')", SqlText(search));
            }
            LeftSql += ")";
            return LeftSql;
        }
        /// <summary>
        /// Doubles single quotes, so "O'Neil" becomes "O''Neil"; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// The fixed key for this request type.
        /// </summary>
        public string RequestName()
        {
            return "pos_batch_sale_query";
        }
    }
}
