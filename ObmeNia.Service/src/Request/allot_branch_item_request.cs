/*
 * Builds a paged SQL query over release orders joined to branch and person tables, filters it by
 * completion status, outgoing branch and a keyword, and returns the result as a JSON string.
 * Execute puts the WHERE clause together from the request properties. It then runs the paged query
 * through DataService with the inherited dbHelper, pageSize and page. The item numbers on that
 * page are collected into one quoted list, and GetDetail fetches all their detail rows in a single
 * query, which are then attached to each record. When the query or an exception fails, the error
 * is logged and returned as JSON rather than thrown.
 */
using Globals;
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 查询入库单接收记录
    /// </summary>
    public class allot_branch_item_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// 完成状态: incomplete 未完成, complete 已完成全部, torelease 转调拨入库
        /// </summary>
        public string complete { get; set; }

        /// <summary>
        /// 搜索关键字: 单据编号,出库门店,出库经手人,商品编码,商品名称
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 出库方门店工号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            // The inner joins keep only records whose ra_branch_number matches a branch and whose
            // wh_code matches a person.
            var table = @"brarelio_wh_release AS a INNER JOIN branch_info AS b ON a.ra_branch_number=b.branch_no INNER JOIN persons_info AS d ON a.wh_code=d.persons_no";
            var where = " WHERE a.wh_type_id='112' AND a.is_delete=0";

            // Each known complete value maps to one wh_order_status code; any other value, null
            // included, adds no status filter.
            if (complete == "incomplete")
                where += " AND a.wh_order_status='010'";
            if (complete == "complete")
                where += " AND a.wh_order_status='011'";
            if (complete == "torelease")
                where += " AND a.wh_order_status='0'";

            // Single quotes are doubled so the value stays inside the SQL string literal.
            if (!string.IsNullOrEmpty(branch_no))
            {
                where += string.Format(" AND a.branch_no='{0}'", branch_no.Replace("'", "''"));
            }

            if (!string.IsNullOrEmpty(search))
            {
                where += string.Format(" AND (a.biz_no LIKE '%{0}%' OR b.branch_name LIKE '%{0}%' OR d.persons_name LIKE '%{0}%')", search.Replace("'", "''"));
            }

            var count_field = "COUNT(a.ra_ID)";
            // Fields are joined by '&' and split into an array below; aliases rename columns for
            // the result model, and total_num feeds two of them.
            var fields = "a.ra_ID&a.biz_no&b.branch_name AS ra_branch_number&d.persons_name AS wh_code&CONVERT(VARCHAR(20),a.wh_date,23) AS wh_date&a.wh_remarks AS remark&a.total_cost&a.total_num AS total_piece&a.total_num AS piece_num&a.wh_order_status AS [type]&CONVERT(VARCHAR(20),a.wh_order_status) AS [status]";
            var order = "a.wh_date DESC,a.ra_ID DESC";
            var key = "a.ra_ID";

            var code = "allot_branch_item_request";

            try
            {
                // The key column, count expression, order, page size and page number go to
                // DataService together with the table and filter.
                var result = DataService.GetDataForSql<List<AllotBranchItem>>(dbHelper, table, where, order, key, count_field, fields.Split(new char[] { '&' }), pageSize, page);

                // On failure the serialized result is logged and returned as it is, so the caller
                // still receives JSON.
                if (!result.Result)
                {
                    var err = JsonConvert.SerializeObject(result);
                    Logs.Debug(code, err);
                    return err;
                }

                var list = result.Data;
                var items = "";
                //从单号列表里获取单号集合
                foreach (var item in list)
                {
                    // Builds a comma-separated list such as 'A1','B2' for an SQL IN clause, with
                    // each value trimmed and its quotes doubled.
                    if (items != "")
                        items += ",";
                    items += string.Format("'{0}'", item.item_no.Trim().Replace("'", "''"));
                }

                // When the page is empty, no detail query runs and each record's detail stays as
                // the model left it.
                if (items != "")
                {
                    var items_arr = GetDetail(items);

                    foreach (var item in list)
                    {
                        // Matching compares trimmed item_no and branch_no, so values that differ
                        // only by surrounding spaces still pair up; a record with no match gets an
                        // empty array.
                        item.detail = items_arr.Where(a => a.item_no.Trim() == item.item_no.Trim() && a.branch_no.Trim() == item.branch_no.Trim()).ToArray();
                    }
                }

                var re_jsonstr = JsonConvert.SerializeObject(result);
                // The placeholder text in the serialized JSON is replaced by the fixed word
                // incomplete.
                if (result.Result)
                    re_jsonstr = re_jsonstr.Replace("[[totalpiece]]", "incomplete");

                return re_jsonstr;
            }
            catch (Exception exception)
            {
                // Only the exception message is logged, and it is embedded in a hand-built JSON
                // error with code 500.
                Logs.Error(code, exception.Message);
                return "{\"result\":false,\"message\":\"" + string.Format("Error 系统异常:{0}", exception.Message) + "\",\"code\":\"500\"}";
            }
        }

        /// <summary>
        /// 查询详情方法
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private List<AllotOut> GetDetail(string items)
        {
            var sql = "SELECT a.* FROM brarelio_wh_release_detail AS a";
            var where = " WHERE a.is_delete=0";
            where = where + " AND a.item_no IN (" + items + ")";

            // The same status and branch filters as in Execute are applied here to columns of the
            // detail table.
            if (complete == "incomplete")
                where += " AND a.wh_order_status='010'";
            if (complete == "complete")
                where += " AND a.wh_order_status='011'";
            if (complete == "torelease")
                where += " AND a.wh_order_status='0'";

            if (!string.IsNullOrEmpty(branch_no))
                where += string.Format(" AND a.branch_no='{0}'", branch_no.Replace("'", "''"));

            // Uses the unpaged call with a full SQL string and returns its Data list directly.
            return DataService.GetDataForSql<List<AllotOut>>(dbHelper, sql + where).Data;
        }

        /// <summary>
        /// 请求名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // Display name of the request.
            return "调拨入库记录明细";
        }
    }
}
