/*
 * Runs a paged supplier-card query and returns it as JSON, optionally narrowed to suppliers linked
 * to the given items and to a search text. Execute calls Sup, which calls GetSupforItem only when
 * search is non-empty. GetSupforItem uses ToSqlList and QuoteSql to turn item_no into a quoted
 * list, then keeps only item numbers found in tsitemcard. When the query returns rows, ConverGroup
 * buckets them by initial letter, and the serialized groups keep the query's Total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.Models;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using System.Data;
using Globals.Result;
using ObmeNia.Service.Tool;
namespace ObmeNia.Service.Request
{
    public class ba_sup_request : base_achieve_request, InterFace.IRequest
    {
        /// <summary>
        /// 搜索栏
        /// </summary>
        /// <remarks>The search.</remarks>
        public string search { get; set; }

        /// <summary>
        /// 要查询的商品编号
        /// </summary>
        /// <remarks>The item_no.</remarks>
        public string item_no { get; set; }

        //查询数据
        public string Execute()
        {
            TigerResult<List<BaSup>> nret = Sup();
            // Grouping happens only on success with at least one row, so a failed or empty page is
            // serialized in the flat BaSup shape instead of the grouped shape.
            if (nret.Result && nret.Data.Count > 0)
            {
                TigerResult<List<group_sup>> rd_nret = new TigerResult<List<group_sup>>(ConverGroup(nret.Data));
                // Total is copied from the query so paging still counts supplier rows, not groups.
                rd_nret.Total = nret.Total;
                return JsonConvert.SerializeObject(rd_nret);
            }

            return JsonConvert.SerializeObject(nret);
        }

        //查询供应商
        public TigerResult<List<BaSup>> Sup()
        {
            string sql = "SCard";
            string where = "1=1";
            string join = "";
            if (!string.IsNullOrEmpty(search))
            {
                // This rewrites the search property itself, so the quote-free text is also what
                // the LIKE clause further down uses.
                search = search.Replace("'", "");
                //查询商品有多少供应商
                string arr= GetSupforItem();
                // The item filter is reached only when search is non-empty; an item_no sent with
                // an empty search has no effect.
                if (arr != "")
                {
                    join = "inner join (select distinct sup_no from T_Item_Sup with(nolock) where item_no in (" + arr + ")) S with(nolock) on T.sup_no=S.sup_no";
                    where += string.Format(" and T.sup_no in (select distinct sup_no from T_Item_Sup with(nolock) where item_no in ({0})) ", arr);
                }
            }
            if (!string.IsNullOrEmpty(search))
            {
                where += string.Format(" and (sup_no like '%{0}%' or sup_name like '%{0}%') ", search);
            }
            // Splitting on '&' leaves this as one field entry, because the commas inside concat
            // are not split; id reads like "C01;2" for card_no C01 and card_type 2.
            string fields = "*,concat(card_no,';',card_type) as id";
            string order = "";
            string orderType = "card_no";
            try
            {
                return DataService.GetDataForSql<List<BaSup>>(this.dbHelper, sql, where, "", order, orderType, fields.Split('&'), this.pageSize, this.page);
            }
            catch (Exception ex)
            {
                Logs.Error("Execute", ex.Message);
                var nret = new TigerResult<List<BaSup>>(false, ex.Message);
                // ErrKey tags the failure so the caller's JSON can identify which query failed.
                nret.ErrKey = "CODE:ed_sup sup";
                return nret;
            }
        }

        #region   单据查询关联供应商
        //根据商品查询关联供应商
        string GetSupforItem()
        {
            if (string.IsNullOrEmpty(this.item_no))
            {
                return "";
            }
            string items = ToSqlList(this.item_no);
            if (items == "")
            {
                return "";
            }
            //查询相关商品
            string err = string.Format("SELECT item_no FROM tsitemcard oi with(nolock) where item_no in  ({0}) ", items);
            string arr = "";
            // If the lookup fails, the empty result leaves Sup without an item filter.
            TigerResult<DataTable> ret = DataService.GetDataForSql<DataTable>(dbHelper, err);
            if (!ret.Result)
            {
                return arr;
            }
            foreach (DataRow d in ret.Data.Rows)
            {
                if (arr != "")
                {
                    arr += ",";
                }
                if (d["item_no"].ToString().Trim() != "")
                {
                    arr += QuoteSql(d["item_no"].ToString());
                }
            }
            return arr;
        }

        //将逗号分隔的编号转换为SQL字符串列表
        private static string ToSqlList(string values)
        {
            List<string> parts = new List<string>();
            foreach (string raw in values.Split(','))
            {
                string v = raw.Trim();
                // One pair of surrounding quotes is stripped so pre-quoted input is not quoted
                // twice; for example, "A1, 'B2',," becomes 'A1','B2', and blank parts are dropped.
                if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
                {
                    v = v.Substring(1, v.Length - 2);
                }
                if (v != "")
                {
                    parts.Add(QuoteSql(v));
                }
            }
            return string.Join(",", parts);
        }

        private static string QuoteSql(string value)
        {
            // Inner quotes are doubled, so O'K becomes 'O''K'.
            return "'" + value.Replace("'", "''") + "'";
        }
        #endregion
        
        #region 数据处理
        public List<group_sup> ConverGroup(List<BaSup> _list)
        {
            // The key is "#" for is_back "1" or an empty sup_pym, otherwise the first character of
            // sup_pym, so "zhang" goes to "z"; case is kept, so "Z" and "z" form separate groups,
            // in first-seen order.
            var groups = _list.GroupBy(t => new
            {
                name = t.is_back == "1" ? "#" : string.IsNullOrEmpty(t.sup_pym) ? "#" : t.sup_pym.Substring(0, 1)
            }).Select(g => new
            {
                key = g.Key,
                sups = g.ToArray()
            });
            List<group_sup> nlist = new List<group_sup>();

            foreach (var g in groups)
            {
                nlist.Add(new group_sup(g.key.name, g.sups));
            }
            return nlist;
        }
        #endregion

        public string RequestName()
        {
            return "Ba_sup_request";
        }
    }

   
    /// <summary>
    /// Output shape for one letter bucket: group holds the key, and sups holds that bucket's
    /// suppliers.
    /// </summary>
    public class group_sup
    {
        public group_sup() { }
        public group_sup(string group_, BaSup[] sups_)
        {
            group = group_;
            sups = sups_;
        }
        /// <summary>
        /// 分类名
        /// </summary>
        public string group { get; set; }
        /// <summary>
        /// 分类子项
        /// </summary>
        public BaSup[] sups { get; set; }
    }
}
