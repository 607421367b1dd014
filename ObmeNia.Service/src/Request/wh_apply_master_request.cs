/*
 * Lists WHR apply sheets from v_wh_apply_master one page at a time. For each sheet it attaches
 * that sheet's detail rows and their summed order quantity, and returns the page as JSON. When
 * flow_ids yields detail rows, those rows decide which sheets are listed and what detail each
 * sheet carries. Otherwise each sheet's detail is fetched by its sheet number and narrowed by the
 * search text. Every value placed inside SQL quotes passes through SqlValue, and a branch_no of
 * "0000" means all stores.
 */
using Globals.Result;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 退料申请请求类
    /// </summary>
    public class wh_apply_master_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// 搜索条件 针对指定料号的退料列表
        /// </summary>
        public string search { set; get; }

        /// <summary>
        /// 申请门店
        /// </summary>
        public string branch_no { set; get; }

        /// <summary>
        /// 申请流
        /// </summary>
        public string flow_ids { set; get; }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {

            #region 1. 获取申请流明细和查询条件
            // This runs before branch_no is defaulted below; an empty branch_no, like "0000",
            // applies no store filter to the flow query.
            List<WhApplyDetail> items = ApplyDetail();

            // If flow_ids matched no detail rows, this list stays empty. The sheet filter below is
            // then skipped, and the query falls back to the search text or to all WHR sheets.
            string flow_wheres = "";
            if (items.Count > 0)
            {
                flow_wheres = string.Join(",", items.Select(m =>
                {
                    return "'" + SqlValue(m.sheet_no) + "'";
                }).ToArray());
            }
            #endregion
            string tableName = "v_wh_apply_master M";
            string where = " and M.sheet_category = 'WHR' ";

            // In flow mode the search text is ignored here, and it is also ignored for the
            // attached details.
            if (!string.IsNullOrEmpty(flow_wheres))
            {
                where += string.Format(" and M.sheet_no in ({0}) ", flow_wheres);
            }
            //搜索条件
            else if (!string.IsNullOrEmpty(search))
            {
                where += string.Format("and M.flow_id like '%{0}%' ", SqlValue(search));
            }

            // Execute defaults branch_no only after the flow query has run. The per-sheet
            // ApplyDetail calls later in the loop see "0000" instead of null or empty.
            if (string.IsNullOrEmpty(branch_no))
            {
                branch_no = "0000";
            }

            if (branch_no != "0000")
            {
                where += string.Format("and M.branch_no = '{0}' ", SqlValue(branch_no));
            }

            // This string is split on '&' into the two field names passed to DataService.
            // searchKey stays empty.
            string searchFields = "M.sheet_no&M.flow_id";
            string fields = "M.*";
            string searchKey = "";
            string sortName = "M.id desc";

            #region 2.获取数据并处理JSON序列化
            try
            {
                Logs.Debug("whereKey", tableName + " " + where + " " + searchKey + " " + sortName);
                var result = DataService.GetDataForSql<List<WhApplyMaster>>(
                    dbHelper, tableName, where, searchKey, sortName, fields, searchFields.Split(new char[] { '&' }), pageSize, page);

                // Flow-mode details come from the one earlier query, with no extra database call
                // per sheet. Otherwise each sheet on the page costs one detail query.
                foreach (var master in result.Data)
                {
                    if (items.Count > 0)
                    {
                        master.Detail = items.Where(m => m.sheet_no == master.sheet_no).ToArray();
                    }
                    else
                    {
                        master.Detail = ApplyDetail(master.sheet_no).ToArray();
                    }

                    if (master.Detail == null) continue;
                    // For example, detail rows with order_qty 2 and 3 give a total_qty of 5.
                    master.total_qty = master.Detail.Sum(a => a.order_qty);
                }
                string res = JsonConvert.SerializeObject(result);
                // This relies on the serializer writing the flag exactly as "Result":true, with no
                // spaces. The flag becomes the string "SUCCESS", matching the "ERROR" string used
                // in the catch block.
                if (result.Result) res = res.Replace("\"Result\":true", "\"Result\":\"SUCCESS\"");
                return res;
            }
            catch (System.Exception e)
            {
                Logs.Error("DataSearch_wh_apply_master_request", e.Message);
                return "{" + string.Format("\"Result\":\"ERROR\",\"Message\":\"{0}\"", e.Message) + "}";
            }
            #endregion
        }

        /// <summary>
        /// 申请流
        /// </summary>
        /// <returns></returns>
        private List<WhApplyDetail> ApplyDetail()
        {
            // Only an exact empty string returns early here. Any other value is turned into an IN
            // list.
            if (this.flow_ids == "") return new List<WhApplyDetail>();
            string sql = string.Format("select * from v_wh_apply_detail where flow_id in ({0})", SqlInList(this.flow_ids));
            // This method runs before Execute defaults branch_no, so it also checks for null or
            // empty.
            if (!string.IsNullOrEmpty(branch_no) && branch_no != "0000")
            {
                sql += string.Format(" and branch_no = '{0}'", SqlValue(branch_no));
            }
            var res = DataService.GetDataForSql<List<WhApplyDetail>>(dbHelper, sql);

            //无数据处理
            if (!res.Result) return new List<WhApplyDetail>();
            return res.Data;

        }

        /// <summary>
        /// 退料单明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<WhApplyDetail> ApplyDetail(string sheet_no)
        {
            // Rows come from the same detail view as the flow query, but are selected by sheet_no.
            // When search is set, they are filtered by material_no.
            string sql = string.Format("select * from v_wh_apply_detail where sheet_no = '{0}'", SqlValue(sheet_no));
            if (branch_no != "0000")
            {
                sql += string.Format(" and branch_no = '{0}'", SqlValue(branch_no));
            }
            if (!string.IsNullOrEmpty(search))
            {
                sql += string.Format(" and material_no like '%{0}%'", SqlValue(search));
            }
            var res = DataService.GetDataForSql<List<WhApplyDetail>>(dbHelper, sql);

            //无数据处理
            if (!res.Result || res.Data == null) return new List<WhApplyDetail>();
            return res.Data;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubling each single quote keeps the value inside its SQL quotes. For example,
            // O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 逗号分隔列表转为SQL字符串列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlInList(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // Each comma-separated item is trimmed, and one pair of surrounding quotes is removed
            // if present. The item is then escaped and re-quoted. For example, "F1, 'F2'" becomes
            // 'F1','F2'.
            return string.Join(",", value.Split(',').Select(v =>
            {
                string item = v.Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                return "'" + SqlValue(item) + "'";
            }).ToArray());
        }

        /// <summary>
        /// 类别说名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // This name identifies the request under the DataSearch group.
            return "DataSearch/wh_apply_master_request";
        }
    }
}
