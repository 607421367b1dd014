/*
 * Builds the JSON answer for one allot plan sheet and its detail lines. Execute drives it: it
 * reads the header row, reads its detail rows, and gives each detail a pick group through
 * get_item_pick. It then runs one BranchCount query and one GetPick query for all item codes on
 * the sheet and merges both back into the details by item_no. Each stage that fails returns its
 * serialized result at once, or logs it and leaves that data off. In the final JSON every null
 * becomes an empty string. dbHelper and serial_no come from outside this file.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ObmeNia.Service.Models;
using Globals.Result;
using System.Data;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Handles the request key "ta_allot_plan_query"; tag holds the same key as the log category
    /// for every Logs call here.
    /// </summary>
    public class ta_allot_plan_query_request : base_achieve_request, IRequest
    {
        private const string tag = "ta_allot_plan_query";
        public string search { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }

        public string Execute()
        {
            string json_sql = "select * from ta_allot_plan ";
            string error_result = null;
            // A given sheet_no replaces the state filter; without one, only rows with state_tag 21
            // are read. The branch_no clause starts with "and", which works because one of these
            // two where clauses is always present.
            if (!string.IsNullOrEmpty(sheet_no))
            {
                json_sql += " where sheet_no = '" + SqlText(sheet_no) + "'";
            }
            else
            {
                json_sql += " where state_tag = 21";
            }

            if (!string.IsNullOrEmpty(branch_no))
            {
                json_sql += string.Format(" and branch_no = '{0}'", SqlText(branch_no));
            }

            TigerResult<TaAllotPlan> sheet_result = DataService.GetDataForSql<TaAllotPlan>(dbHelper, json_sql);
            // A "no data" failure, or a null Data even with Result true, is reported as success.
            // It carries an empty TaAllotPlan, zero totals and the original ErrMessage in Tag.
            if ((!sheet_result.Result && sheet_result.ErrMessage == "no data") || sheet_result.Data == null)
            {//-- 无配送單
                TigerResult<TaAllotPlan> newResult = new TigerResult<TaAllotPlan>(new TaAllotPlan());
                newResult.Result = true;
                newResult.Total = new Total(0, 0, 0);
                newResult.Tag = sheet_result.ErrMessage;
                return JsonConvert.SerializeObject(newResult);
            }

            // Any other failure of the header query is passed back unchanged.
            if (!sheet_result.Result)
            {
                return JsonConvert.SerializeObject(sheet_result);
            }

            string table_name = "ta_allot_plan_detail";
            // search filters the pick_gp value stored on the detail rows in the database, before
            // that value is replaced below.
            string where_sql = string.Format(" sheet_no in ('{0}') ", SqlText(sheet_result.Data.sheet_no));
            if (!string.IsNullOrEmpty(search))
            {
                where_sql += string.Format(" and pick_gp = '{0}'", SqlText(search));
            }
            string fields = "*";
            string columns = "*";
            string join_sql = "";
            string order_by = "item_no";

            try
            {
                // Splitting "*" on '&' gives the one-element array {"*"}. Rows come back ordered
                // by item_no.
                var result_detail = DataService.GetDataForSql<List<TaAllotPlanDetail>>(dbHelper, table_name, where_sql, join_sql, order_by, fields, columns.Split(new char[] { '&' }), 0, 0);
                if (!result_detail.Result)
                {
                    error_result = JsonConvert.SerializeObject(result_detail);
                    ObmeNia.Service.Tool.Logs.Debug(tag, error_result);
                    return error_result;
                }

                // items collects each item code quoted and escaped, so the codes can be joined
                // into the IN list that GetPick uses.
                List<string> items = new List<string>();
                sheet_result.Data.details = result_detail.Data.ToArray();
                foreach (TaAllotPlanDetail detail in sheet_result.Data.details)
                {
                    items.Add("'" + SqlText(detail.item_no) + "'");
                    // These are cleared first, so a detail with no matching group ends with empty
                    // strings instead of the values read from the table.
                    detail.pick_gp = "";
                    detail.pick_name = "";

                    DataRow row = get_item_pick(dbHelper, detail.class_no);
                    if (row == null)
                        continue;

                    detail.pick_gp = row["pick_gp"].ToString();
                    detail.pick_name = row["pick_name"].ToString();
                }

                // The check keeps an empty "in ()" list out of GetPick when the sheet has no
                // details.
                if (items.Count > 0)
                {
                    DataTable branchs = BranchCount(dbHelper, sheet_result.Data.sheet_no);
                    List<TaAllotPlanPick> _picks = GetPick(string.Join(",", items.ToArray()), sheet_result.Data.sheet_no);

                    TaAllotPlanDetail[] details = sheet_result.Data.details;
                    for (int i = 0; i < details.Length; i++)
                    {
                        TaAllotPlanDetail _detail = details[i];
                        // If GetPick failed it returns null, and picks stays unset on every
                        // detail.
                        if (_picks != null)
                        {
                            _detail.picks = _picks.Where(a => a.item_no == _detail.item_no).ToArray();

                            if (_detail.picks != null && _detail.picks.Count() > 0)
                            {
                                // The detail's progress is the plain mean of its picks'
                                // speed_prog; picks with 70 and 40 give 55.
                                _detail.speed_prog = _detail.picks.Sum(a => a.speed_prog) / _detail.picks.Count();
                            }
                        }

                        // Rows.Find depends on the item_no primary key that BranchCount sets.
                        // branchs is null when that query failed, and branch_count is then left as
                        // it was.
                        DataRow branch_row = branchs == null ? null : branchs.Rows.Find(_detail.item_no);
                        if (branch_row != null)
                        {
                            _detail.branch_count = branch_row["xq_count"].ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ObmeNia.Service.Tool.Logs.Error(tag, e.Message);
                error_result = "{" + string.Format("\"Result\":false,\"ErrCode\":-1,\"ErrMessage\":\"{0}\"", e.Message) + "}";
                return error_result;
            }

            string result_json = JsonConvert.SerializeObject(sheet_result);
            // Every JSON null becomes an empty string; text inside string values is kept.
            return Regex.Replace(result_json, @"""(?:[^""\\]|\\.)*""|null", m => m.Value == "null" ? "\"\"" : m.Value);
        }

        /// <summary>
        /// 下架资料
        /// </summary>
        /// <returns></returns>
        private List<TaAllotPlanPick> GetPick(string items, string sheet_no_)
        {
            // The speed_prog column computed in SQL is overwritten for every row by
            // calculation_speed_prog below. The caller passes items already quoted and escaped.
            string mySql = @"select    
                    *
                    ,convert(decimal(18,2),( need_qty / assign_qty* 100  ) ) as speed_prog 
                    ,0 as promotion_tag 
                    ,'1' as dc_type 
                    from ta_allot_plan_pick
                    ";

            mySql += $"where sheet_no = '{SqlText(sheet_no_)}'";
            mySql += $" and item_no in ({items})";
            TigerResult<List<TaAllotPlanPick>> result = DataService.GetDataForSql<List<TaAllotPlanPick>>(dbHelper, mySql);
            if (result.Result)
            {
                foreach (TaAllotPlanPick data in result.Data)
                {
                    calculation_speed_prog(data);
                }

                return result.Data;
            }

            ObmeNia.Service.Tool.Logs.Error(tag, "err:" + result.ErrKey + ",msg:" + result.ErrMessage);
            return null;
        }

        /// <summary>
        /// Returns the first pick-group row for the longest prefix of class_no that appears as a
        /// group class_no under serial_no, or null when there is none.
        /// </summary>
        private DataRow get_item_pick(DbHelper dbHelper, string class_no)
        {
            if (class_no == null)
                return null;

            class_no = class_no.Trim();
            // The group table is fetched again on every call, so once for each detail line.
            DataTable data_group = Utility.Utility.GetPickGroup(dbHelper, serial_no);
            int index = class_no.Length;
            string str_match = null;
            while (true)
            {
                if (index <= 0)
                {
                    break;
                }

                // Tries the longest prefix first: for class_no "0102", it tests "0102", then "010",
                // then "01", and finally "0". The full code is tested first, so a detail matches
                // a group whose class code equals or is a prefix of its own.
                str_match = class_no.Substring(0, index);
                index--;
                DataRow[] data_group_match = data_group.Select(
                    "serial_no = '" + serial_no + "' and class_no = '" + str_match + "'"
                );

                if (data_group_match.Length != 0)
                {
                    return data_group_match[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Sums xq_count per item_no for the sheet. Since sheet_no is fixed, item_no is unique in
        /// the result and can serve as the key.
        /// </summary>
        private DataTable BranchCount(DbHelper dbHelper, string _sheet_no)
        {
            string json_sql = $@"select 
                    sheet_no
                    ,item_no
                    ,sum(xq_count) as xq_count 
                    from ta_allot_plan_pick
                    ";

            json_sql += $" where sheet_no = '{SqlText(_sheet_no)}'";
            json_sql += " group by sheet_no,item_no";

            TigerResult<DataTable> _branchs = DataService.GetDataForSql<DataTable>(dbHelper, json_sql);
            if (!_branchs.Result)
            {
                ObmeNia.Service.Tool.Logs.Error(tag, "err:" + _branchs.ErrKey + ",msg:" + _branchs.ErrMessage);
                return null;
            }

            // The key is what lets Rows.Find(item_no) in Execute look up a row directly.
            _branchs.Data.PrimaryKey = new DataColumn[] { _branchs.Data.Columns["item_no"] };
            return _branchs.Data;
        }

        /// <summary>
        /// 下架计算百分比
        /// </summary>
        /// <param name="pick"></param>
        private void calculation_speed_prog(TaAllotPlanPick pick)
        {
            // Progress is built from three parts: 30 points if frist_pick is 1, up to 40 points
            // for picked quantity and up to 30 for loaded quantity, so the largest possible value
            // is 100. For example, need 10, picked 5, loaded 2 and first pick set give 30 + 20 + 6
            // = 56.
            decimal speed_prog = 0.0M;
            decimal pick_qty_ = 0.00M;
            decimal load_qty_ = 0.00M;
            if (pick.frist_pick == 1)
            {
                speed_prog = 30.0M;
            }

            pick_qty_ = Convert.ToDecimal(pick.pick_qty);
            // Clamping to need_qty keeps each share at or below its cap. When need_qty is 0, the
            // quantity is clamped to 0, so the guard below skips the division.
            if (pick_qty_ > pick.need_qty)
            {
                pick_qty_ = pick.need_qty;
            }

            if (pick_qty_ > 0)
            {
                speed_prog += pick_qty_ / pick.need_qty * 100 * 0.4M;
            }

            load_qty_ = Convert.ToDecimal(pick.load_qty);
            if (load_qty_ > pick.need_qty)
            {
                load_qty_ = pick.need_qty;
            }

            if (load_qty_ > 0)
            {
                speed_prog += load_qty_ / pick.need_qty * 100 * 0.3M;
            }
            // Rounded to two decimals; Execute later averages these values per item.
            pick.speed_prog = Math.Round(speed_prog, 2);
        }

        public string RequestName()
        {
            return "ta_allot_plan_query";
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
