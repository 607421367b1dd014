/*
 * Answers an item lookup request by running a paged SQL query over the item view for one branch
 * and returning the result as JSON. Execute normalises item_no, calls Realize, and on any
 * exception returns an error JSON with code 99. Realize adds one condition for each filled-in
 * filter: item code prefix, item list, class, subclass, free-text or exact search, plus the user's
 * class restriction. When search has 13 or 18 characters and starts with the configured fresh-food
 * prefix, GetFreshSetting and GetFreshItemPrice decode the barcode first. Search is then replaced
 * by the embedded code, and a hosting_item_no condition is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Globals.Result;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using System.Data;
using Newtonsoft.Json;
using System.Data.Common;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// The filter properties are read by Realize; blank values add no condition.
    /// </summary>
    public class q_item_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// 单品编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string search { get; set; }
        /// <summary>
        /// 门店代码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 条件精确匹配(1 是，0 否，空：代表模糊匹配)
        /// </summary>
        public string accurate { get; set; }
        /// <summary>
        /// 单品编码
        /// </summary>
        public string item_nos { get; set; }
        /// <summary>
        /// 商品中类
        /// </summary>
        public string sub_no { get; set; }
        /// <summary>
        /// 商品大类
        /// </summary>
        public string class_no { get; set; }

        public string Execute()
        {
            DateTime dtStart = DateTime.Now;
            try
            {
                // An item_no of "0" counts as no item code, so Realize adds no prefix filter for
                // it.
                if (this.item_no == "0")
                {
                    this.item_no = "";
                }
                // The default type "1" makes Realize query a List<item_result>, which matches T
                // here. The as-cast at the end therefore yields a result rather than null.
                var plu = Realize<List<item_result>>();
                return JsonConvert.SerializeObject(plu);
            }
            catch (Exception ex)
            {
                Logs.Error("RequestExcute", string.Format("请求query_item_code失败！参数：item_no:{0},search:{1},branch_no:{2},item_nos:{3},sub_no:{4},class_no:{5}", item_no, search, branch_no, item_nos, sub_no, class_no));
                Logs.Error("RequestExcute", ex.ToString());
                return JsonResult.BuildJson("99", "请求query_item_code失败！" + ex.ToString());
            }
            finally
            {
                // Runs on success and failure alike, logging the elapsed milliseconds of every
                // call.
                Logs.Error("RequestTime", (DateTime.Now - dtStart).TotalMilliseconds.ToString());
            }
        }
        /// <summary>
        /// 实例化
        /// </summary>
        /// <returns></returns>
        internal TigerResult<T> Realize<T>(string type = "1")
        {
            // Every query is limited to branch_no; the remaining conditions are appended to this
            // text or passed as the separate option string.
            string s_query = string.Format("select 0 as serial_num,a.*,b.cls_no,''package_value from vw_item_main_query_all_type a left join vw_posplu b on a.item_no=b.item_no    where a.branch_no='{0}' ", SqlText(branch_no));
            var bc_query_option = "";

            // Only 13- and 18-character values are treated as possible scale barcodes, and only
            // when they begin with the configured prefix.
            if (!string.IsNullOrEmpty(search) && (search.Length == 13 || search.Length == 18))
            {
                var fresh_setting = GetFreshSetting();
                if (fresh_setting != null
                && !string.IsNullOrEmpty(fresh_setting.PosPluFreshNO)
                && search.Length > fresh_setting.PosPluFreshNO.Length
                && search.Substring(0, fresh_setting.PosPluFreshNO.Length) == fresh_setting.PosPluFreshNO)
                {
                    // The embedded code runs from the end of the prefix up to position 7. For
                    // example, with prefix "2", Substring(1, 6) takes the six characters after it.
                    var real_search = search.Substring(fresh_setting.PosPluFreshNO.Length, 7 - fresh_setting.PosPluFreshNO.Length);
                    //序号
                    string serialSql = string.Format(@"select top 1 convert(int,b.serial_num)serial_num from 
                                                            (select *from srv_fresh_item_price_info where serial_no=@serial_no)a 
                                                            left join
                                                            (select *from srv_fresh_item_price where price_date<=getdate() and state='03')b
                                                            on a.price_file_no=b.price_file_no  order by b.price_date desc,b.price_no desc");
                    // Takes serial_num from the newest price (latest price_date, then price_no)
                    // with state '03' and a price_date no later than now, linked to this
                    // serial_no.
                    var serialRes = DataService.ExecuteScalar(this.dbHelper, serialSql,
                        new SqlParameter[] { Utility.Utility.CreateDbParameter("@serial_no", real_search) });

                    decimal serialNum = 0;
                    // If the lookup fails, no hosting_item_no condition is added and search keeps
                    // the full barcode.
                    if (serialRes.Result)
                    {
                        serialNum = decimal.Parse(serialRes.Data.ToString());
                        decimal qtyUnit = 0;
                        decimal newPriceUnit = 0;
                        decimal realPriceUnit = 0;
                        Boolean requiredRefreshPrice = false;

                        // The ref arguments receive realQty, realPrice and realAmount in that
                        // order. qtyUnit is the decoded quantity and realPriceUnit the decoded
                        // amount.
                        GetFreshItemPrice(fresh_setting,
                            search,
                            true,
                            ref qtyUnit,
                            ref newPriceUnit,
                            ref realPriceUnit,
                            ref requiredRefreshPrice);

                        // From here on, the search filters below work with the embedded code
                        // rather than the barcode. A six-character code under an exact search
                        // therefore matches sub_no.
                        search = real_search;
                        // A quantity of -1 means the barcode carried only an amount. For example,
                        // amount 12.5 with serial_num 5 gives 2.5, which is compared with
                        // hosting_item_no as text.
                        if (qtyUnit == -1 && realPriceUnit > 0)
                        {
                            qtyUnit = realPriceUnit / serialNum;
                            bc_query_option = string.Format(@" and a.hosting_item_no='{0}' ", qtyUnit);
                        }
                        else if (qtyUnit > -1)
                        {
                            bc_query_option = string.Format(@" and a.hosting_item_no='{0}' ", qtyUnit);
                        }

                    }
                }
            }
            s_query = s_query + bc_query_option;

            var option = @" ";

            if (!string.IsNullOrEmpty(item_no))
            {
                option = option + string.Format(@" and a.item_no like '{0}%' ", SqlText(this.item_no));
            }
            // GetClsforUser returns the class list for this serial_no and oper_id; it is placed
            // into the IN clause exactly as returned.
            var cls = Utility.Utility.GetClsforUser(dbHelper, serial_no, oper_id, false);
            if (!string.IsNullOrEmpty(cls))
            {
                option = option + string.Format(@" and b.cls_no in ({0})", cls);
            }
            if (!string.IsNullOrEmpty(class_no))
            {
                option = option + string.Format(@" and a.class_no =  '{0}' ", SqlText(class_no));
            }
            if (!string.IsNullOrEmpty(sub_no))
            {
                option = option + string.Format(@" and a.sub_no =  '{0}' ", SqlText(sub_no));
            }
            if (!string.IsNullOrEmpty(item_nos))
            {
                string item_nol = string.Empty;
                // Each comma-separated code is escaped and quoted, so "A01,B'2" becomes
                // 'A01','B''2'.
                foreach (string s in item_nos.Split(','))
                {
                    if (!string.IsNullOrEmpty(item_nol))
                    {
                        item_nol += ",";
                    }
                    item_nol = item_nol + @"'" + SqlText(s) + @"'";
                }
                option = option + string.Format(@" and a.item_no in ({0}) ", item_nol);
            }

            // Any accurate value other than "1", including null, selects a prefix match on item_no
            // or a substring match on pos_item_name.
            if (!string.IsNullOrEmpty(search) && accurate != "1")// 模糊匹配
            {
                option = option + string.Format(@" and ( a.item_no like '{0}%' or a.pos_item_name like '%{0}%' )", SqlText(search.Trim()));
            }
            if (!string.IsNullOrEmpty(search) && accurate == "1")// 精确匹配
            {
                // The length is measured before Trim. A six-character value is matched as a
                // sub_no, and any other length as an exact item_no.
                if (search.Length != 6)//表示单品
                {
                    option = option + string.Format(@" and a.item_no =  '{0}' ", SqlText(search.Trim()));
                }
                if (search.Length == 6)//表示大小类和中类
                {
                    option = option + string.Format(@" and a.sub_no =  '{0}' ", SqlText(search.Trim()));
                }
            }
            // No '&' appears in the text, so Split produces a single-element array holding the
            // whole column list.
            var field = (@"a.sale_qty,a.sub_no,a.item_no,a.pos_item_name,a.sale_price,a.sale_unit,a.hosting_item_no,
                        a.valid_flag as only_data,a.class_no,a.state,d.cls_no as qty_check_flag,a.cost_price,0 serial_num,b.cls_no,''package_value").Split('&');//数据重组
            string orderBy = @"cast(a.sub_no as decimal)";
            string sort = @"Asc";
            var field_value = null as object;
            // Type "1" reads typed item_result rows; any other type reads a DataTable, sorted
            // numerically by sub_no and paged by pageSize and page.
            if (type == "1")
            {
                field_value = DataService.GetDataForSql<List<item_result>>(this.dbHelper, s_query, option, "", orderBy, sort, field, pageSize, page);
            }
            else
            {
                field_value = DataService.GetDataForSql<DataTable>(this.dbHelper, s_query, option, "", orderBy, sort, field, pageSize, page);
            }
            // A null result is replaced by an empty TigerResult<T>, and the query parts are
            // logged.
            if (field_value == null)
            {
                field_value = new TigerResult<T>();
                Logs.Error("SqlQuery", s_query);
                Logs.Error("condition", option);
                Logs.Error("orderBy", "");
                Logs.Error("order-by", orderBy);
            }
            // If T does not match the type read above, the as-cast returns null.
            return field_value as TigerResult<T>;
        }

        /// <summary>
        /// SQL文本转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so that the value stays inside a quoted SQL literal; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #region 基础方法
        /// <summary>
        /// 请求方法名
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "q_item_request";
        }

        /// <summary>
        /// 获取鲜食设定
        /// </summary>
        /// <returns></returns>
        private PosPluFreshInfo GetFreshSetting()
        {
            try
            {
                PosPluFreshInfo objReturn = new PosPluFreshInfo();

                // srv_posplu_fresh holds name/value rows; names are compared in lower case and
                // values are trimmed.
                var dtSet = DataService.GetDataForSql<DataTable>(dbHelper, @"select*from srv_posplu_fresh");
                if (dtSet.Result)
                {
                    foreach (DataRow dr in dtSet.Data.Rows)
                    {
                        var setName = dr["set_name"].ToString().ToLower();
                        if (setName == @"posplufreshno")
                        {
                            objReturn.PosPluFreshNO = dr["set_value"].ToString().Trim();
                            continue;
                        }
                        if (setName == @"posplufreshtype")
                        {
                            objReturn.PosPluFreshType = dr["set_value"].ToString().Trim();
                            continue;
                        }
                        if (setName == @"posplufreshamt")
                        {
                            // A non-numeric value throws here and makes the whole method return
                            // null.
                            objReturn.PosPluFreshAMT = int.Parse(dr["set_value"].ToString().Trim());
                            continue;
                        }
                        if (setName == @"posplufreshtype18")
                        {
                            objReturn.PosPluFreshType18 = dr["set_value"].ToString().Trim();
                            continue;
                        }
                    }
                }

                // Without a prefix, the settings are unusable, so the caller sees null, just as it
                // does after an exception.
                if (string.IsNullOrEmpty(objReturn.PosPluFreshNO))
                {
                    return null;
                }
                else
                {
                    return objReturn;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 转换金额/数量
        /// </summary>
        /// <param name="FreshSetting">鲜食数据</param>
        /// <param name="filter">编码</param>
        /// <param name="weightFlag">按重量 true</param>
        /// <param name="realQty">数量</param>
        /// <param name="realPrice">单价</param>
        /// <param name="realAmount">金额</param>
        /// <param name="requiredRefreshPrice">刷新价格</param>
        public void GetFreshItemPrice(PosPluFreshInfo FreshSetting,
            string filter,
            bool weightFlag,
            ref decimal realQty,
            ref decimal realPrice,
            ref decimal realAmount,
            ref bool requiredRefreshPrice)
        {
            int _amtInt = 0;
            int _qtyInt = 0;
            int _amt = 0;
            int _amtEx = 0;
            int _qtyEx = 0;
            string _type = null;
            // -1 marks a value the barcode does not carry. A 13-character code sets only one of
            // amount or quantity, and leaves price at -1.
            realQty = -1;
            realAmount = -1;
            realPrice = -1;
            if (filter.Length == 13)
            {
                // PosPluFreshAMT is the number of decimal places; 2 gives a divisor of 100.
                _amtInt = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
                var _freshType = FreshSetting.PosPluFreshType;
                // Reads the five digits at positions 7 to 11. For example, "01250" with two
                // decimals gives an amount of 12.50 under type "1". Other types give a quantity of
                // 1250, divided by 100 only when weightFlag is true.
                _amt = Int32.Parse(filter.Substring(7, 5));
                if (_freshType.Equals("1"))
                {
                    realAmount = _amt * 1.0M / _amtInt;
                }
                else
                {
                    realQty = _amt * 1.0M / (weightFlag ? _amtInt : 1);
                }
            }
            else if (filter.Length == 18)
            {
                requiredRefreshPrice = false;
                _amtInt = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
                _qtyInt = _amtInt;
                _type = FreshSetting.PosPluFreshType18;
                // Type "5" splits the digits after position 7 into 5+5; the other types use 6+4.
                // Digits from position 17 onwards are not read.
                if (_type == "5")
                {
                    _amtEx = Int32.Parse(filter.Substring(7, 5));
                    _qtyEx = Int32.Parse(filter.Substring(12, 5));
                }
                else
                {
                    _amtEx = Int32.Parse(filter.Substring(7, 6));
                    _qtyEx = Int32.Parse(filter.Substring(13, 4));
                }
                switch (_type)
                {
                    case "1":
                    case "2":
                    case "5":
                        realAmount = _amtEx * 1.0M / _amtInt;
                        // Example: amount digits "001250" with two decimals give 12.50, and
                        // quantity digits "0500" give 0.5 kg when weightFlag is true.
                        realQty = _qtyEx * 1.0M / (weightFlag ? 1000 : 1);
                        break;
                    case "3":
                        realQty = _amtEx * 1.0M / (weightFlag ? 1000 : 1);
                        realAmount = _qtyEx * 1.0M / _qtyInt;
                        break;
                    case "4":
                        realQty = _amtEx * 1.0M / (weightFlag ? 1000 : 1);
                        // Type "4" carries a unit price in the second field, so the amount is that
                        // price times the quantity.
                        realAmount = _qtyEx * 1.0M / _qtyInt * realQty;
                        break;
                    default:
                        break;
                }
                // For the type "1" example above, 12.50 / 0.5 gives a price of 25.
                realPrice = realAmount / realQty;
                // The quantity is rounded to three decimals after the price is computed, so the
                // price uses the unrounded value.
                realQty = decimal.Parse(realQty.ToString("0.000"));
            }
        }
        #endregion
    }
}
