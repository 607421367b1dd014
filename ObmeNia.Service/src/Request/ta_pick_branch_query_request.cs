/*
 * Answers a pick-branch query by building SQL over ba_branch, narrowed by an optional exact branch
 * number, a comma-separated branch list and a free-text search, and returns the outcome as JSON.
 * When no list is given but routes are, Execute first fills branch_no_list from a
 * ba_branch_request lookup. getItems reads the same fields, so it filters by that same list.
 * Execute attaches getItems' rows to each branch by branch number and moves branches with none to
 * the end. Every caller value placed in SQL first goes through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObmeNia.Service.Utility;
using Globals.Result;
using ObmeNia.Service.Models;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    public class ta_pick_branch_query_request : base_request,IRequest
    {
        /// <summary>
        /// 使用者權限 不帶即不過濾 [{"company":"B12","shop":"","area":"","branch_no":"","warehouse":""},{"company":"B12","shop":"","area":"","branch_no":"","warehouse":""}]
        /// </summary>
        public string routes { get; set; }
        /// <summary>
        /// 揀貨倉庫原始過濾
        /// </summary>
        public string branch_no_list { get; set; }
        /// <summary>
        /// 揀貨庫別
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 模糊查詢
        /// </summary>
        public string search { get; set; }

        public string Execute()
        {
            // Each row's bin_no is the highest bin number among pick records with status 0 or 7
            // for that company and branch. Those records are joined to records of the same order,
            // branch and shop.
            string sql = @"
SELECT company, branch.shop, branch.Branch_no, branch.warehouse, branch.Branch_name, branch.area,
(
    SELECT max(a.bin_no) FROM ta_pick_record a
    INNER JOIN ta_pick_record b
    ON b.company = a.company AND b.branch_no = a.branch_no AND  b.order_no =a.order_no  AND b.shop = a.shop 
    WHERE   a.pick_status in (0,7) AND a.company = branch.company AND a.branch_no = branch.branch_no
) bin_no FROM ba_branch branch  WITH(NOLOCK)
where 1=1";
            TigerResult<List<TaPickBranch>> ret;
            string json;
            TigerResult<List<BaBranch>> branchs;

            // This clause is added only when branch_no is given.
            if (!string.IsNullOrEmpty(branch_no))
            {
                // EscapeSql keeps the value inside its quoted literal.
                sql += string.Format(" and branch.branch_no = '{0}' ", EscapeSql(branch_no));
            }

            // A caller-supplied list takes precedence, so routes are looked up only when no list
            // is given.
            if (string.IsNullOrEmpty(branch_no_list) && !string.IsNullOrEmpty(routes))
            {
                //取揀貨倉庫
                var request2 = new ba_branch_request();
                // The child request reuses this request's serial number and sets up its own
                // database helper before Realize runs.
                request2.serial_no = this.serial_no;
                request2.SetDbHelper();
                request2.routes = this.routes;
                branchs = request2.Realize();

                if (branchs.Result)
                {
                    // The list is rebuilt only when the route lookup succeeds; on failure it is set
                    // so that the list filter matches no branch.
                    branch_no_list = "";
                    foreach (var branch in branchs.Data)
                    {
                        if (branch_no_list.Length > 0)
                        {
                            branch_no_list += ",";
                        }
                        branch_no_list += branch.branch_no;
                    }

                    if (branchs.Data.Count == 0)
                    {
                        // A lone comma splits into two empty strings. That gives IN ('',''), which
                        // no non-empty branch number matches.
                        branch_no_list = ",";
                    }
                }
                else
                {
                    branch_no_list = ",";
                }
            }

            if(!string.IsNullOrEmpty(branch_no_list) && branch_no_list != "")
            {
                var list = branch_no_list.Split(new char[] {','});
                var inListStr = "";
                foreach (var item in list)
                {
                    if(inListStr != "")
                    {
                        inListStr += ",";
                    }
                    // For example, "W1,W2" becomes 'W1','W2', and an empty segment becomes ''.
                    inListStr = inListStr + "'" + EscapeSql(item) + "'";
                }
                sql += string.Format(" and branch_no in ({0})", inListStr);
            }

            if (!string.IsNullOrEmpty(search))
            {
                // The search matches a substring of either the branch number or the branch name.
                sql += string.Format(" and (branch.branch_no like '%{0}%' or branch.branch_name like '%{0}%') ", EscapeSql(search));
            }

            ret = DataService.GetDataForSql<List<TaPickBranch>>(dbHelper, sql);

            if (ret.Result)
            {
                // Items are loaded only after a successful query, using the filters resolved
                // above.
                var items = getItems();

                //鋪出路線
                var emptyBranch = new List<TaPickBranch>();
                foreach (var branch in ret.Data)
                {
                    // A branch with no matching item gets an empty array rather than null.
                    branch.ItemBranch = items.Where(x =>
                    {
                        return x.branch_no == branch.Branch_no;
                    }).ToArray();

                    if (branch.ItemBranch.Count() == 0)
                    {
                        emptyBranch.Add(branch);
                    }
                }

                // Removing and re-adding each empty branch in turn moves them to the end in their
                // original order. For example, A, B, C with B empty becomes A, C, B.
                foreach (var branch in emptyBranch)
                {
                    ret.Data.Remove(branch);
                    ret.Data.Add(branch);
                }
            }

            json = JsonConvert.SerializeObject(ret);

            if (ret.Result)
            {
                // Newtonsoft's default output has no space after the colon, so this exact text
                // finds null Bins arrays and turns them into empty arrays. On failure the JSON is
                // left unchanged.
                json = json.Replace("\"Bins\":null", "\"Bins\":[]");
            }

            return json;
        }

        /// <summary>
        /// 取得揀貨倉庫
        /// </summary>
        /// <returns></returns>
        public List<TaPickItemBranch> getItems()
        {
            var sql = @"SELECT
  watchd_org.org_parent_code as area, --區
  ba_org.org_name as area_name, --區
  branch.branch_no as Branch_no, --庫別代號
  branch.branch_name as Branch_name, --庫別代名
  branch.shop --廠商代號
";

            // Only branches whose watch organisation has grade 3 and whose company is the fixed
            // value are returned. A branch outside that set gets no items in Execute.
            sql += @" FROM ba_branch branch  WITH(NOLOCK)
left join watchd_org  WITH(NOLOCK)
on branch.watch_org = watchd_org.org_code
left join ba_org  WITH(NOLOCK)
on branch.ba_org = ba_org.org_code 
where 1=1 and  watchd_org.org_grade = '3' and company = 'SYTAVIK'";

            if (!string.IsNullOrEmpty(branch_no))
            {
                sql += string.Format(" and branch.branch_no = '{0}' ", EscapeSql(branch_no));
            }


            if (!string.IsNullOrEmpty(search))
            {
                // Unlike Execute's search, this one also matches the shop code.
                sql += string.Format(" and (branch.branch_no like '%{0}%' or branch.branch_name like '%{0}%' or branch.shop like '%{0}%') ", EscapeSql(search));
            }
            if(!string.IsNullOrEmpty(branch_no_list) && branch_no_list != "")
            {
                var branchs = branch_no_list.Split(new char[] { ',' });
                var web = "";
                foreach (var branh in branchs)
                {
                    if(web != "")
                    {
                        web += ",";
                    }
                    web = web + "'" + EscapeSql(branh) + "'";
                }
                sql += string.Format(" and branch.branch_no in ({0})", web);
            }


            // Rows come back ordered by warehouse, then parent area, then branch number, and each
            // branch keeps that order in its ItemBranch array.
            sql += " ORDER BY warehouse ASC,watchd_org.org_parent_code ASC,Branch_no ASC";

            var ret = DataService.GetDataForSql<List<TaPickItemBranch>>(dbHelper, sql);
            if (ret.Result)
            {
                return ret.Data;
            }
            else
            {
                // An empty list on failure leaves every branch without items, so Execute's
                // reordering keeps them all in their original order.
                return new List<TaPickItemBranch>();
            }
        }

        public string RequestName()
        {
            return "揀貨路線查詢";
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so O'K becomes O''K. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
