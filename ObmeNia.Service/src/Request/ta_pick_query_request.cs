/*
 * Answers a pick-sheet query. It builds a WHERE clause for TA_PICK_MASTER from the status, an
 * optional user pick group, the sheet number and the branch, then fetches one page ordered by
 * sheet_no through DataService. For each master row it resolves branch names, then loads detail
 * rows from TA_PICK_ITEM in one batch by sheet number. When item_branch is set, it also loads
 * floor allocations from TA_PICK_ITEM_BRANCH by voucher number and attaches them to their items,
 * and every item gets a progress percentage. Execute normalizes item_branch to "" before
 * ItemBranch tests it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 揀貨單查詢 by 單號、分店 ;要注意OperId傳入不為空時，將過濾出訂單為同一揀貨組別者
    /// </summary>
    public class ta_pick_query_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// Used as the log category for every Logs call in this class; RequestName returns the same
        /// text separately.
        /// </summary>
        private const string methodName = "ta_pick_query";
        #region 參數

        /// <summary>
        /// 狀態代碼(揀貨:9 集貨:A 裝帳:B 完成:C 取消:D)
        /// </summary>
        public string is_end { get; set; }

        /// <summary>
        /// 店別代號
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 揀貨單號
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 樓層
        /// </summary>
        public string item_branch { get; set; }
        #endregion

        #region public string Execute();
        /// <summary>
        /// 執行
        /// Route:ta_pick_query
        /// </summary>
        public string Execute()
        {
            // Normalizing to "" means a missing status still filters on class_code='' rather than
            // dropping the status condition.
            if (string.IsNullOrEmpty(is_end))
            {
                is_end = "";
            }
            // ItemBranch compares item_branch with "" exactly, so this keeps a null value from
            // passing that check and triggering the floor query.
            if (string.IsNullOrEmpty(item_branch))
            {
                item_branch = "";
            }

            // These fixed filters always apply (state C, stock_type D, dlv_state not D); every
            // optional filter below is appended with AND.
            string sql = "SELECT * FROM TA_PICK_MASTER";
            string where = " state='C' AND stock_type='D' AND dlv_state <> 'D'";
            where += string.Format("      AND class_code='{0}' ", EscapeSql(is_end));
            //加入判斷揀貨組別過濾Oper_id
            if (!string.IsNullOrEmpty(oper_id))
            {
                // Keeps only masters whose branch appears in PC003 under the user's group; an
                // empty group string adds no filter.
                var group = ObmeNia.Service.Utility.Utility.GetPickGroupforUser(dbHelper, serial_no, oper_id);
                if (group != "")
                {
                    where += string.Format(" AND exists (select 1 from PC003 where PC003.branch_no=TA_PICK_MASTER.branch_no and PC003.groups='{0}')", EscapeSql(group));
                }
            }
            if (!string.IsNullOrEmpty(search))
            {
                where += string.Format(" AND sheet_no='{0}' ", EscapeSql(search));
            }
            if (!string.IsNullOrEmpty(branch_no))
            {
                where += string.Format(" AND branch_no='{0}' ", EscapeSql(branch_no));
            }
            // The parameter string is split on '&' below, so this single @item_branch pair becomes
            // a one-element array.
            string parameters = string.Format("@item_branch={0}", item_branch);
            string fields = "*";
            string groupBy = "";
            string orderBy = "sheet_no";

            Globals.Result.TigerResult<List<TaPickMaster>> result;
            try
            {
                // pageSize and page come from the base request, so only one page of masters,
                // ordered by sheet_no, is enriched below.
                result = DataService.GetDataForSql<List<TaPickMaster>>(this.dbHelper, sql, where, groupBy, orderBy,
                    fields, parameters.Split(new char[] { '&' }), pageSize, page);
                if (!result.Result)
                {
                    string failResultStr = JsonConvert.SerializeObject(result);
                    Logs.Debug(methodName, failResultStr);
                    return failResultStr;
                }
                // Sheet and voucher numbers are collected quoted and escaped so each list can be
                // joined into an IN clause, giving one batch query per table.
                var fatherList = new List<string>();
                var fatherSheetNoList = new List<string>();
                foreach (var item in result.Data)
                {
                    fatherSheetNoList.Add("'" + EscapeSql(item.sheet_no) + "'");
                    fatherList.Add("'" + EscapeSql(item.voucher_no) + "'");
                    item.branch_name_list = ObmeNia.Service.Utility.Utility.ConvertBranchList(dbHelper, item.branch_no_list, serial_no);
                }
                // Skipping an empty page avoids building an empty IN () list.
                if (fatherList.Count > 0)
                {
                    var itemBranch = this.ItemBranch(string.Join(",", fatherList.ToArray()));
                    var items = this.GetPick(string.Join(",", fatherSheetNoList.ToArray()));
                    foreach (var mast in result.Data)
                    {
                        // GetPick returns null when its query fails; the masters then keep items
                        // unset while the overall result still reports success.
                        if (items == null)
                        {
                            continue;
                        }
                        mast.items = items.Where(a => a.sheet_no == mast.sheet_no).ToArray();
                        TaPickItem[] d = mast.items;
                        for (int i = 0; i < d.Length; i++)
                        {
                            TaPickItem p = d[i];
                            // Floor rows are matched by the master's voucher_no, not its sheet_no,
                            // plus item_no; they are empty whenever item_branch was not supplied.
                            p.ItemBranch = itemBranch.Where(a => a.sheet_no == mast.voucher_no && a.item_no == p.item_no).ToArray();
                            calculation_speed_prog(p);
                        }
                    }
                }
                string resultStr = JsonConvert.SerializeObject(result);
                if (result.Result)
                {
                    // Removes escaped CRLF sequences from the JSON text, that is, line breaks
                    // inside string values.
                    resultStr = resultStr.Replace("\\r\\n", "");
                }
                return resultStr;
            }
            catch (Exception ex)
            {
                Logs.Error(methodName, ex.Message);
                // err_code carries the exception message and err_msg is left empty.
                return ("{\"state\":0,\"err_code\":\"" + ex.Message + "\",\"err_msg\":\"\"}");
            }
        }

        /// <summary>
        /// 取得揀貨單明細
        /// </summary>
        /// <param name="sheet_nos">揀貨單號清單</param>
        private List<TaPickItem> GetPick(string sheet_nos)
        {
            string sql = "SELECT * FROM TA_PICK_ITEM";
            sql += string.Format(" WHERE sheet_no IN ({0})", sheet_nos);
            var result = DataService.GetDataForSql<List<TaPickItem>>(dbHelper, sql);
            if (result.Result)
            {
                return result.Data;
            }
            Logs.Error(methodName, "ErrKey:" + result.ErrKey + " ErrMessage:" + result.ErrMessage);
            return null;
        }

        /// <summary>
        /// 取得出貨單的樓層分配
        /// </summary>
        /// <param name="voucher_nos">出貨單號清單</param>
        private List<TaPickItemBranch> ItemBranch(string voucher_nos)
        {
            // Without a floor filter no query runs, and an empty list is returned, so Execute
            // still gets a non-null list to match against.
            if (item_branch == "")
            {
                return new List<TaPickItemBranch>();
            }
            string sql = "SELECT * FROM TA_PICK_ITEM_BRANCH";
            sql += string.Format(" WHERE sheet_no IN ({0})", voucher_nos);
            var result = DataService.GetDataForSql<List<TaPickItemBranch>>(dbHelper, sql);
            if (result.Result)
            {
                return result.Data;
            }
            Logs.Error(methodName, "ErrKey:" + result.ErrKey + " ErrMessage:" + result.ErrMessage);
            return null;
        }

        /// <summary>
        /// 取的對象揀貨單的揀貨進度
        /// </summary>
        /// <param name="pick">揀貨清單物件</param>
        private void calculation_speed_prog(TaPickItem pick)
        {
            // Progress is weighted: 30 for a first pick, up to 40 for picked quantity and up to 30
            // for loaded quantity, so at most 100. Example: frist_pick=1, need_qty=10, pick_qty=5,
            // load_qty=0 gives 30 + 5/10*100*0.4 = 50.
            Decimal speed_prog = 0.0m;
            if (pick.frist_pick == 1)
            {
                speed_prog = 30.0m;
            }
            Decimal pick_qty = Convert.ToDecimal(pick.pick_qty);
            // Capping at need_qty keeps over-picking or over-loading from pushing a share past its
            // weight.
            if (pick_qty > pick.need_qty)
            {
                pick_qty = pick.need_qty;
            }
            // Since pick_qty was capped at need_qty, a positive value implies need_qty is
            // positive, so the division only runs with a nonzero divisor.
            if (pick_qty > 0)
            {
                speed_prog += pick_qty / pick.need_qty * 100 * 0.4m;
            }
            Decimal load_qty = Convert.ToDecimal(pick.load_qty);
            if (load_qty > pick.need_qty)
            {
                load_qty = pick.need_qty;
            }
            if (load_qty > 0)
            {
                speed_prog += load_qty / pick.need_qty * 100 * 0.3m;
            }
            // Math.Round on decimal rounds midpoints to even by default.
            pick.speed_prog = Math.Round(speed_prog, 2);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; null is returned as
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region public string RequestName();
        /// <summary>
        /// 方法名称
        /// </summary>
        public string RequestName()
        {
            // Same text as methodName.
            return "ta_pick_query";
        }
        #endregion
    }
}
