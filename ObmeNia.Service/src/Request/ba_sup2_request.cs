/*
 * Looks up suppliers in BASE_SUP2 by a search keyword, by an exact sup_no, or by both. Realize
 * assembles the SQL text in prefix plus a trailing condition, runs it through
 * DataService.GetDataForSql as a DataTable, and turns the rows into value/text pairs, keeping one
 * per supplier number. Execute wraps that list in a TigerResult and serializes it to JSON.
 */
namespace ObmeNia.Service.Request
{
    using Globals.Result;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using ObmeNia.Service.InterFace;
    using ObmeNia.Service.Models;
    using ObmeNia.Service.Utility;

    public class ba_sup2_request : base_request, IRequest
    {
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 是否只查询销售供应商 1是 0 或 null 否
        /// </summary>
        public string ignore_lately_purchase { get; set; }

        public string Execute()
        {
            return JsonConvert.SerializeObject(new TigerResult<List<BaEnum>>(Realize()));
        }

        /// <summary>
        /// 获取数据列表方法
        /// </summary>
        /// <returns></returns>
        private List<BaEnum> Realize()
        {
            string condition = "";
            string prefix = "";
            if (!string.IsNullOrEmpty(search))
            {
                // Doubling single quotes keeps the keyword inside the quoted SQL literals built
                // below.
                string keyword = search.Replace("'", "''");
                // Only "1" takes the plain table query. Any other value, null included, joins
                // BASE_SUP2_PROJ_SPECS instead.
                if (ignore_lately_purchase == "1")
                {
                    prefix = " select t.sup_no,t.sup_name from BASE_SUP2 t  where 1=1 ";
                    if (!string.IsNullOrEmpty(search))
                    {
                        prefix = prefix + string.Format(@" and (t.sup_no like '{0}%' or t.sup_name like '%{0}%' or t.search_code like '%{0}%' ) ", keyword);
                    }
                }
                else
                {
                    prefix = string.Format(@"select distinct t.sup_no,t.sup_name from BASE_SUP2 t left join BASE_SUP2_PROJ_SPECS t2 on t.sup_no=t2.sup_no");
                    // The Status filter is joined into the ON clause, ahead of WHERE, so it limits
                    // which spec rows join rather than which suppliers appear.
                    prefix = prefix + string.Format(@" and t2.Status=1  where 1=1  and (t.sup_no like '{0}%' or t.sup_name like '%{0}%' or t.search_code like '%{0}%') ", keyword);
                    // The LAB exclusion is held back and appended at the end, after any sup_no
                    // filter.
                    condition = " and t2.Proj_No != 'LAB' ";
                }
            }
            // With no search, prefix is still empty here, so the plain supplier select is used
            // before the sup_no condition.
            if (!string.IsNullOrEmpty(sup_no))
            {
                if (string.IsNullOrEmpty(prefix))
                {
                    prefix = " select t.sup_no,t.sup_name from BASE_SUP2 t  where 1=1 ";
                }
                prefix = prefix + string.Format(@" and t.sup_no= '{0}' ", sup_no.Replace("'", "''"));
            }
            // With neither search nor sup_no set, both pieces are empty and an empty SQL string is
            // passed on.
            prefix = prefix + condition;
            TigerResult<DataTable> result = DataService.GetDataForSql<DataTable>(dbHelper, prefix);
            List<BaEnum> list = new List<BaEnum>();
            List<string> supno_list = new List<string>();
            // On a failed query the empty list is returned, and Execute still wraps it as a
            // result.
            if (result.Result)
            {
                foreach (System.Data.DataRow dr in result.Data.Rows)
                {
                    // The join can repeat a supplier, so only the first row per sup_no is kept.
                    // For example, rows (S1, A), (S1, B), (S2, C) give S1 with A and S2 with C.
                    if (!supno_list.Contains(dr["sup_no"].ToString()))
                    {
                        supno_list.Add(dr["sup_no"].ToString());
                        list.Add(new BaEnum { value = dr["sup_no"].ToString(), text = dr["sup_name"].ToString() });
                    }
                }
            }
            return list;
        }

        public string RequestName()
        {
            return "ba.sup.search";
        }
    }
}
