/*
 * Answers a request for item-master data grouped by category, returning the result serialised as
 * JSON. Execute builds a query for the operator's active categories and an item filter. When both
 * dates are given, it takes the item rows that Utility.LatelyPurItems returns and restricts the
 * filter to their item numbers. Otherwise it filters by class prefix. Each category returned by
 * DataService.GetDataForSql then gets its items attached, either from those rows or from a fresh
 * Items query.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using Globals;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using System.Data;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class in_item_request : base_achieve_request, ObmeNia.Service.InterFace.IRequest
    {
        /// <summary>
        /// Only when both start_date and end_date are non-empty does Execute take the date-range
        /// path; one date alone is ignored.
        /// </summary>
        public string start_date { get; set; } //可以不传
        public string end_date { get; set; }//可以不传
        /// <summary>
        /// Used as a cls_no prefix; empty or "-1" applies no class filter on the non-date path.
        /// </summary>
        public string class_no { get; set; }
        public string search { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// Only the value "store" has an effect, adding the iswbuy = 1 condition in Items.
        /// </summary>
        public string source { get; set; }

        /// <summary>
        /// 出货数据接口
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            // Reused for each category on the date-range path.
            List<Models.BaItem> items = null;
            try
            {
                string strSql = "SELECT  ba_cls.*  FROM ba_cls  WHERE (ba_cls.is_active =  1) AND (ba_cls.oper_id = '{0}') ";
                // The in('{0}') placeholder is not formatted here; the text is handed as-is,
                // together with strSql, to DataService.GetDataForSql.
                string strWhere = "SELECT ba_item.* FROM ba_item where ba_item.cls_no in('{0}') ";
                strSql = string.Format(strSql, SqlEscape(Convert.ToString(oper_id)));
                System.Data.DataTable dtSqlWhere = null;

                // With a search term, inactive items can match; without one, only active items are
                // allowed.
                if (!string.IsNullOrEmpty(search))
                {
                    strWhere = strWhere + string.Format(" and (ba_item.item_no like '%{0}%' or ba_item.item_name like '%{0}%' or ba_item.ban_code like '%{0}%')", SqlEscape(search));
                }
                else
                {
                    strWhere = strWhere + " and (ba_item.is_active = 1) ";
                }

                if (!string.IsNullOrEmpty(start_date) && !string.IsNullOrEmpty(end_date))
                {
                    // The same table is kept in dtSqlWhere and later supplies each category's
                    // items, so it is read both for item numbers and for per-class rows.
                    dtSqlWhere = Utility.Utility.LatelyPurItems(dbHelper, Convert.ToDateTime(start_date), Convert.ToDateTime(end_date), class_no, branch_no, search,true);

                    // Duplicate item numbers across rows are collapsed here, e.g. rows A1, A1, B2
                    // give [A1, B2].
                    List<string> values = new List<string>();//专门存放不同值的List  
                    foreach (DataRow row in dtSqlWhere.Rows)
                    {
                        var s = row["item_no"].ToString();
                        if (!values.Contains(s))//判断list列表中是否含有该字符串。如果没有，则添加  
                        {
                            values.Add(s);
                        }
                    }

                    var item_nos = SubsectionCls(values); //拿到符合条件的货号
                    // With no matching rows, the list becomes "''" so the clause reads in('') and
                    // matches nothing, rather than the empty in().
                    if (item_nos == "")
                    {
                        item_nos = "''";
                    }
                    strWhere = strWhere + string.Format(" and ba_item.item_no in({0})", item_nos);
                }
                else
                { //按类型进行筛选
                    // The prefix length follows the input, e.g. class_no "01" gives
                    // left(ba_item.cls_no, 2 ) = '01', matching 0101 and 0102.
                    var length = string.IsNullOrEmpty(class_no) ? 0 : class_no.Length;
                    if (!string.IsNullOrEmpty(class_no) && class_no != "-1")
                    {
                        strWhere = strWhere + " and left(ba_item.cls_no, " + length + " )= '" + SqlEscape(class_no) + "' ";
                    }
                }
                var strFileds = "ba_cls.class_no";
                var sort = "";
                var strFileds_where = "this_purchase_qty";
                var filt = "";

                // The page value here may already have been changed from 0 to 1 by SubsectionCls
                // on the date-range path.
                var result = DataService.GetDataForSql<List<Models.BaCls>>(dbHelper, strSql, strWhere, sort, filt, strFileds, strFileds_where.Split('&'), pageSize, page);

                if (result.Result)
                {
                    List<Models.BaCls> baClses = new List<Models.BaCls>();
                    //为每个分类加上商品数据
                    foreach (var i in result.Data)
                    {
                        // On the date-range path, categories with no matching rows are dropped
                        // from the output; on the other path every category is kept.
                        if (dtSqlWhere != null)
                        {
                            items = select_item(i.class_no, dtSqlWhere);
                            if (items.Count <= 0)
                                continue;
                            i.Items = items.ToArray();
                        }
                        else
                        {
                            i.Items = Items(i.class_no, "").ToArray();
                        }
                        baClses.Add(i);
                    }
                    // The list is refilled in place, so result keeps its other properties when
                    // serialised.
                    result.Data.Clear();
                    result.Data.AddRange(baClses);
                    return JsonConvert.SerializeObject(result);
                }
                return JsonConvert.SerializeObject(result);

            }
            catch (Exception e)
            {
                Logs.Error("in_item_request", e.Message);
                // The message is enclosed between two copies of the UnknownException code instead
                // of being returned as JSON.
                return Globals.ResultCode.UnknownException + string.Format(",name:{0}", e.Message) + Globals.ResultCode.UnknownException;
            }
        }

        /// <summary>
        /// Queries active items whose cls_no starts with the trimmed class, optionally limited to
        /// an IN list of item numbers, and returns null when the query fails.
        /// </summary>
        private List<Models.BaItem> Items(string cls,string lately_items)
        {
            cls = cls.Trim();
            List<Models.BaItem> items = new List<BaItem>();
            string strSql = "SELECT ba_item.item_no,ba_item.ban_code, ba_item.item_name,ba_item.item_subno, ba_item.cls_no  FROM    ba_item ";
            string strWhere = " WHERE (ba_item.is_active = 1) ";
            strWhere += string.Format(" and left(ba_item.cls_no," + cls.Length.ToString() + ")='{0}' ", SqlEscape(cls));
            if (lately_items != "")
            {
                strWhere = strWhere + string.Format(" AND (ba_item.item_no IN ({0})) ", lately_items);
            }//获取最近的商品
            // The search condition below also applies here, so category items respect the same
            // term as the category query.
            if (source == "store")
            {
                strWhere = strWhere + " and (ba_item.iswbuy = 1)";
            }
            if(!string.IsNullOrEmpty(search))
            {
                strWhere = strWhere + string.Format("and (ba_item.item_no LIKE '%{0}%' OR ba_item.item_name LIKE '%{0}%' or ba_item.ban_code LIKE '%{0}%')", SqlEscape(search));
            }//搜索功能
            string strLeftJoin = "";
            string strOrderBy = "ORDER BY ba_item.ord_index, ba_item.item_no";
            var strFileds = "ba_item.*,ba_item.sort_times";
            var strKey = "item_no";

            // Page size and page are both 0, unlike the paged call in Execute.
            var result = DataService.GetDataForSql<List<Models.BaItem>>(dbHelper, strSql, strWhere, strLeftJoin, strOrderBy, strKey, strFileds.Split(','), 0, 0);
            if (result.Result)
            {
                return result.Data;
            }
            return null;
        }

        //把最近出过的商品货号拼接成sql_where的in部分
        private string SubsectionCls(List<string> cls_list)
        {
            // This changes the shared page field, which Execute passes to GetDataForSql
            // afterwards.
            if (page == 0)
            {
                page = 1;
            }

            string cls_no_s = "";

            foreach (string r in cls_list)
            {
                if (cls_no_s != "")
                {
                    cls_no_s += ",";
                }
                // Each value is quoted and escaped, e.g. [A1, B'2] becomes 'A1','B''2'.
                cls_no_s = cls_no_s + "'" + SqlEscape(r) + "'";
            }
            return cls_no_s;
        }


        /// <summary>
        /// Builds items from the date-range rows whose cls_no equals the class exactly, filling
        /// only item_no, item_name and item_subno.
        /// </summary>
        private List<Models.BaItem> select_item(string cls_no, DataTable dt_item)
        {
            List<Models.BaItem> purchase_items = new List<BaItem>();
            // The DataTable filter syntax also uses single-quoted strings, so the same quote
            // doubling applies.
            DataRow[] itemRows = dt_item.Select("cls_no = '" + SqlEscape(cls_no) + "'");

            foreach (var item in itemRows)
            {
                Models.BaItem baItem = new Models.BaItem
                {
                    item_no = item["item_no"].ToString(),
                    item_name = item["item_name"].ToString(),
                    item_subno = item["item_subno"].ToString(),
                };
                purchase_items.Add(baItem);
            }
            return purchase_items;
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote, e.g. O'Brien becomes O''Brien; null is returned
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }


        public string RequestName()
        {
            return "in_item_request";
        }

    }
}
