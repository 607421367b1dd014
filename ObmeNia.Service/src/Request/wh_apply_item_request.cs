/*
 * Builds a paged JSON list of purchase application rows from the V_WhApplyItem view, filtered by
 * status code, warehouse and search text. Execute assembles escaped SQL fragments and passes them
 * with dbHelper, pageSize and page to DataService.GetDataForSql. For each returned row it runs two
 * scalar sums and gathers the matching V_WhApplyBranch rows in one batched query. The result is
 * serialized, with branch_name renamed in the JSON text, and any exception is logged and returned
 * as failure JSON.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Request;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 采购列表
    /// </summary>
    public class wh_apply_item_request : base_achieve_request, IRequest
    {
        private const string TableName = "wh_apply_item";
        /// <summary>
        /// 状态 1待下单 5全部 10待收货
        /// </summary>
        public string approve { get; set; }

        /// <summary>
        /// 搜索条件
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public string branch_no { get; set; }

        public string Execute()
        {
            var whApplyItem = new List<WhApplyItem>();

            var dt = "V_WhApplyItem";

            // approve must not be null, since this runs before the try block; lowering it lets "I"
            // match "i" below.
            approve = approve.ToLower();

            string whereSql = "";

            // Codes "10" and "i" add the same unissued filter, while other codes such as "1" or
            // "5" add none here.
            if (approve == "10")
            {
                whereSql += " and isnull(whapply_issue,0)<1 ";
            }

            if (approve == "i")
            {
                whereSql += " and isnull(whapply_issue,0)<1 ";
            }

            if (!string.IsNullOrEmpty(branch_no))
            {
                // Doubling single quotes keeps the value inside the SQL string literal, so O'Neil
                // becomes O''Neil.
                whereSql += string.Format(" and wh_branch_no='{0}' ", branch_no.Replace("'", "''"));
            }

            if (!string.IsNullOrEmpty(search))
            {
                // The escaped text is matched as a substring of three columns, so "ab" gives
                // item_no like '%ab%' or the same on item_name and item_spec.
                whereSql += string.Format(" and (item_no like '%{0}%' or item_name like '%{0}%' or item_spec like '%{0}%')", search.Replace("'", "''"));
            }

            // searchitem stays empty for any code other than "10" and "i".
            var searchitem = "";
            if (approve == "10")
            {
                searchitem = "item_no,item_name,item_spec,receipt_date,batch_no,expire_date,branch_name,approve_date,user_name,branch_no";//搜索字段
            }
            if (approve == "i")
            {
                searchitem = "item_no,item_name,item_spec,apply_date,summary,apply_purch_qty,unit_name,user_name,branch_name,approve_date"; //搜索字段
            }

            string searchwind = "";
            if (approve == "i")
            {
                searchwind = "receipt_date";//搜索日期区间
            }
            else
            {
                searchwind = "expected_date";//搜索日期区间
            }
            // Two column names joined by '&', for example "expected_date&approve_date", are split
            // into a two-element array at the query call.
            searchwind += "&approve_date";

            try
            {
                var result = DataService.GetDataForSql<List<WhApplyItem>>(dbHelper, dt, whereSql, "", "", searchitem, searchwind.Split('&'), pageSize, page);
                if (!result.Result)
                {
                    var json = JsonConvert.SerializeObject(result);
                    Logs.Debug(TableName, json);
                    return json;
                }

                // This is the same list object that result holds, so the enrichment below appears
                // in the serialized result.
                whApplyItem = result.Data;

                // " and (1=2" is 9 characters and the false seed lets every item add an OR branch,
                // so the length test below passes only when at least one row was returned.
                var itemWhere = " and (1=2";
                foreach (var item in whApplyItem)
                {
                    item.already_purch_qty = AlreadyPurchQty(item.item_no);
                    item.wait_purch_qty = WaitPurchQty(item.item_no);

                    var dateWhere = "";
                    if (approve == "10")
                    {
                        // For status "10" each branch also pins approve_date, matching the
                        // item-and-date pairing used when rows are assigned.
                        dateWhere = " and approve_date='" + (item.approve_date ?? "").Replace("'", "''") + "'";
                    }

                    itemWhere += string.Format(" or (item_no='{0}'{1})", (item.item_no ?? "").Replace("'", "''"), dateWhere);
                }

                if (itemWhere.Length > 10)
                {
                    // Closing the parenthesis here turns all items into one query instead of one
                    // per item.
                    var applyBranch = GetWhApplyBranch(itemWhere + ")", approve);
                    foreach (var item in whApplyItem)
                    {
                        if (approve == "10")
                        {
                            item.ApplyBranch = applyBranch.Where(w => w.item_no == item.item_no && w.approve_date == item.approve_date).ToArray();
                        }
                        else
                        {
                            item.ApplyBranch = applyBranch.Where(w => w.item_no == item.item_no).ToArray();
                        }
                    }
                }

                var String = JsonConvert.SerializeObject(result);

                if (result.Result)
                {
                    // This is a plain text replace over the whole JSON, so every key or value
                    // containing branch_name changes.
                    String = String.Replace("branch_name", "wh_branch_name");//这样是为了兼容前台
                }

                return String;
            }
            catch (Exception ex)
            {
                Logs.Error(TableName, ex.Message);
                return "{\"Result\":false,\"Message\":\"" + string.Format("系统异常:{0}", ex.Message) + "\"}";
            }
        }

        /// <summary>
        /// Adds a status-specific filter, where "i" keeps unissued rows and "10" keeps issued
        /// (above 1) but unapproved rows, and passes 0 and 0 for the paging values.
        /// </summary>
        private List<WhApplyBranch> GetWhApplyBranch(string whereSql, string approve)
        {
            var data = new List<WhApplyBranch>();
            var dt = "V_WhApplyBranch";

            if (approve == "i") { whereSql += " and isnull(whapply_issue,0)<1 "; }
            if (approve == "10") { whereSql += " and whapply_issue>1 and isnull(approved,0)<1 "; }

            var searchitem = "approve_date,item_no,flow_no,qty,wh_issue_no,apply_date,user_name"; //搜索字段
            var searchwind = "approve_date"; //搜索日期区间

            return DataService.GetDataForSql<List<WhApplyBranch>>(dbHelper, dt, whereSql, "", "", searchitem, searchwind.Split('&'), 0, 0).Data;
        }

        /// <summary>
        /// Sums wait_purch_qty over unapproved branch rows whose issue state is exactly 2, and
        /// returns 0 when the call fails or Data is null.
        /// </summary>
        private decimal WaitPurchQty(string itemno)
        {
            var sql = "";
            sql = @"SELECT sum(IsNull(wait_purch_qty,0)) FROM V_WhApplyBranch WHERE isnull(approved,0)<1  and isnull(whapply_issue,0)=2  and item_no=@item_no";
            // The parameter carries item_no, so no quote escaping is needed, and a null item
            // number is sent as an empty string.
            var obj = DataService.ExecuteScalar(dbHelper, sql, new SqlParameter[] { new SqlParameter("@item_no", itemno ?? "") });
            if (obj.Result && obj.Data != null)
                return (decimal)obj.Data;
            return 0;
        }

        /// <summary>
        /// Same pattern as WaitPurchQty, but it sums already_purch_qty over rows with issue state
        /// above 1.
        /// </summary>
        private decimal AlreadyPurchQty(string itemno)
        {
            var sql = "";
            sql = @"SELECT sum(IsNull(already_purch_qty,0)) FROM V_WhApplyBranch WHERE  isnull(whapply_issue,0)>1 and isnull(approved,0)<1 and item_no=@item_no ";
            var obj = DataService.ExecuteScalar(dbHelper, sql, new SqlParameter[] { new SqlParameter("@item_no", itemno ?? "") });
            if (obj.Result && obj.Data != null)
                return (decimal)obj.Data;
            return 0;
        }

        /// <summary>
        /// 取得方法名
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // Returns the fixed name under which this request is identified.
            return "wh_apply_item";
        }
    }
}
