/*
 * Looks up item master records for a purchase-transaction query. Execute can first narrow the
 * candidates to the distinct item numbers that a purchase lookup finds in a date range. Items then
 * builds SQL text from the request's filter properties and runs it paged through DataService. When
 * the search text is a 13- or 18-character scale barcode starting with the configured fresh-goods
 * prefix, GetFreshSetting supplies that prefix and Items searches by the item code embedded in the
 * barcode. GetFreshItemPrice decodes quantity, amount and unit price from such barcodes but is not
 * called by the other methods here.
 */
using System;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using System.Collections.Generic;
using Globals.Result;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 交易进货查询
    /// </summary>
    public class select_item_request : base_achieve_request, InterFace.IRequest
    {
        /// <summary>
        /// 起始时间
        /// </summary>
        public string start_date { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string end_date { get; set; }

        /// <summary>
        /// 分类编号
        /// </summary>
        public string class_no { get; set; }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 来源
        ///     买差表 (STL000)
        ///     odt未拆(STL001)
        ///     odt已拆(STL002)
        /// </summary>
        public string source { get; set; }

        /// <summary>
        /// 供应商条码
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// Always returns a JSON string: a TResult error on an unparsable date or an exception,
        /// otherwise the serialized item result; the date range applies only when both dates are
        /// non-empty.
        /// </summary>
        public string Execute()
        {
            try
            {
                List<string> itemNoList = new List<string>();

                if (!string.IsNullOrEmpty(start_date) && !string.IsNullOrEmpty(end_date))
                {
                    if (!DateTime.TryParse(start_date, out DateTime start_datetime))
                    {
                        return JsonTools.SerializeObject(new TResult(false, 100, "起始时间错误"));
                    }

                    // Before the lookup the end date is widened by one day minus one millisecond,
                    // so an end date given as a plain day (midnight) covers purchases through the
                    // last millisecond of that day.
                    if (!DateTime.TryParse(end_date, out DateTime end_datetime))
                    {
                        return JsonTools.SerializeObject(new TResult(false, 100, "起始时间错误"));
                    }

                    //查询起始时间内的商品编码
                    foreach (DataRow row in Utility.Utility.LatelyPurItems(dbHelper, start_datetime, end_datetime.AddDays(1).AddMilliseconds(-1), class_no, branch_no, search, true).Rows)
                    {
                        string item_no = row["BaItemNO"].ToString();
                        // Duplicate rows are dropped so each item number appears once in the IN
                        // list that Items builds.
                        if (!itemNoList.Contains(item_no))
                        {
                            itemNoList.Add(item_no);
                        }
                    }
                }

                // Items returns null when the paged query fails, and JsonConvert then produces the
                // text null instead of an error object.
                return JsonConvert.SerializeObject(Items(class_no, itemNoList));
            }

            catch (Exception e)
            {
                // Only the message is logged; the stack trace is not kept.
                Logs.Error("@SelectItemErr",e.Message);
                return JsonTools.SerializeObject(new TResult(false, 100, e.Message));
            }
        }

        /// <summary>
        /// 获取单据明细
        /// </summary>
        /// <param name="class_no">分类编号</param>
        /// <param name="itemNoList">交易商品编码</param>
        /// <returns></returns>
        private TigerResult<List<BaItem>> Items(string class_no, List<string> itemNoList)
        {
            // A null class_no stays null; trimming makes a blank value count as empty for the
            // prefix filter below.
            class_no = class_no?.Trim();

            List<BaItem> items = new List<BaItem>();

            StringBuilder sql = new StringBuilder();
            // Branch and class conditions go into sql_where, which DataService receives separately
            // from the SELECT text built below.
            string sql_where = $" AND BCS.BaBranchNO='{ SqlValue(branch_no) }' ";
            string class_where = @" AND (LEFT(BaItem.BaItemNO,4)=@branch_no[num] OR BaItem.BaItemNO=@szh ) ";
            if (!string.IsNullOrEmpty(search))
            {
                // Only 13- and 18-character searches are checked as fresh-goods barcodes; other
                // searches are matched as typed.
                if (search.Length == 13 || search.Length == 18)
                {
                    PosPluFreshInfo FreshSetting = GetFreshSetting();
                    // The search must be longer than the prefix and start with it, so a bare
                    // prefix is not treated as a barcode.
                    if (FreshSetting != null && !string.IsNullOrEmpty(FreshSetting.PosPluFreshNO) && search.Length > FreshSetting.PosPluFreshNO.Length && search.Substring(0, FreshSetting.PosPluFreshNO.Length) == FreshSetting.PosPluFreshNO)
                    {
                        // Takes the characters from the end of the prefix up to position 7; with a
                        // two-character prefix this is Substring(2, 5). A prefix of seven
                        // characters gives an empty code, and a longer one throws, which Execute
                        // catches.
                        string src = search.Substring(FreshSetting.PosPluFreshNO.Length, 7 - FreshSetting.PosPluFreshNO.Length);
                        class_where = string.Format(@" AND  BaItem.BaItemNO in (@szh,'{1}') ", SqlValue(search), SqlValue(src));
                        // The search is reassigned so the number/name filter below matches the
                        // extracted code and not the whole barcode.
                        search = src;
                    }
                }
            }
            sql_where += class_where;
            // Because the WHERE clause tests BaClass.PopMainFlag, items without a matching class
            // row drop out despite the LEFT JOIN.
            sql = sql.Append(@"
SELECT 
BaItem.* 
FROM BaItem
LEFT JOIN BaClass
ON BaClass.BaClassNO=BaItem.BaClassNO
LEFT JOIN BaItemDes
ON BaItem.BaItemNO=BaItemDes.BaItemNO
LEFT JOIN BaClassStrs BCS
ON BCS.BaItemNO=BaItem.BaItemNO
WHERE
BaClass.PopMainFlag='Y' 
AND BaItem.DisableFlag<>'V'
");
            if (!string.IsNullOrEmpty(search))
            {
                // Matches an exact item number or any name containing the text.
                sql = sql.Append(string.Format(@" AND (BaItem.BaItemNO='{0}' OR BaItem.BaItemNM LIKE '%{0}%')", SqlValue(search)));
            }

            if (!string.IsNullOrEmpty(sup_no))
            {
                sql = sql.Append(string.Format(" AND BaItem.BaItemNO='{0}' ", SqlValue(sup_no)));
            }

            if(!string.IsNullOrEmpty(start_date) && !string.IsNullOrEmpty(end_date))
            {
                // If a date range yields no purchased items, an empty result is returned without
                // querying, instead of listing every item.
                if(itemNoList.Count > 0)
                {
                    // Each number is quoted and followed by a comma; the join trims the last
                    // comma, so A1 and B2 become 'A1','B2'.
                    string whe = @"'{0}'" + @",";
                    List<string> itemNos = new List<string>();
                    foreach (var item in itemNoList)
                    {
                        string lmck = string.Format(whe, SqlValue(item));
                        if (!itemNos.Contains(lmck))
                        {
                            itemNos.Add(lmck);
                        }
                    }
                    sql = sql.Append(string.Format(" AND BaItem.BaItemNO IN ({0})", string.Join("", itemNos.ToArray()).TrimEnd(',')));
                }
                else
                {
                    return new TigerResult<List<BaItem>>(items);
                }
            }

            //来源(买差表&订单未拆&订单已拆)
            if (source == "STL001")
            {
                // 订单未拆
                sql = sql.Append(string.Format(" AND BaItem.BaSupplyNO='{0}'", SqlValue(branch_no)));
            }

            //分类编号
            if (!string.IsNullOrEmpty(class_no))
            {
                // 供应商编码
                if (class_no == "SUP")
                {
                    // Class code SUP filters on the operator id inherited from the base request.
                    sql = sql.Append(string.Format(" AND BaItem.BaItemNO='{0}' ", SqlValue(oper_id)));
                }
                else
                {
                    // Prefix match on the item number; class_no 0102 compares the first 4
                    // characters with 0102.
                    sql = sql.Append(string.Format(" AND LEFT(BaItem.BaItemNO,'{0}')='{1}'", class_no.Length, SqlValue(class_no)));
                }
            }

            string columnSql = "";

            // Split on commas into an array, so more sort keys can be added to this string.
            string orderSql = "BaItem.createtime desc";

            string whereSql = "";

            // Grouping collapses the duplicate item rows that the BaClassStrs and BaItemDes joins
            // can produce.
            string groupbyColumnSql = @"
GROUP BY BaItem.BaItemNO,BaItem.BaItemNM,BaItem.BaBarCode1,BaItem.BaUnitNM,BaItem.BaUnitRate
,BaItem.BaPurPrice,BaItem.BaPurPrice2,BaItem.BaPurPrice3,BaItem.BaPurPrice4,BaItem.BaArtNO,BaItem.BaSupplyNO,BaItem.BaShelfLife,BaItem.BaItemFlag,BaItem.PdVipPriceUseFlag
,BaItem.BaUnitNM2,BaItem.BaUnitRate2,BaItem.BaPurPriceUS2,BaItem.BaPurPrice2US2,BaItem.BaPurPrice3US2,BaItem.BaPurPrice4US2,BaItem.BaSalePrice,BaItem.PdVipPrice
,BaItem.PdMemberPrice,BaItem.BaMinSalePrice,BaItem.BaSalePrice2,BaItem.BaVipPrice2,BaItem.PdMemberPrice2,BaItem.BaMinSalePrice2,BaItem.BaSalePrice3,BaItem.BaVipPrice3
,BaItem.PdMemberPrice3,BaItem.BaMinSalePrice3,BaItem.BaSalePrice4,BaItem.BaVipPrice4,BaItem.PdMemberPrice4,BaItem.BaMinSalePrice4,BaItem.PdVipPriceType,BaItem.PdMemberPriceType
,BaItem.PdVipPriceType2,BaItem.PdMemberPriceType2,BaItem.PdVipPriceType3,BaItem.PdMemberPriceType3,BaItem.PdVipPriceType4,BaItem.PdMemberPriceType4,BaItem.PdSbatchFlag,BaItem.PdStockyear
,BaItem.PdPromoteStataus,BaItem.PricePapTime,BaItem.VipPricePapTime,BaItem.DisableFlag,BaItem.CondimentClass,BaItem.PosFlag";
            // pageSize and page come from the base request; the result carries the BaItem list for
            // one page.
            var msg = DataService.GetDataForSql<List<BaItem>>(dbHelper, sql_where, sql.ToString(), whereSql, groupbyColumnSql, columnSql, orderSql.Split(','), pageSize, page);
            if (msg.Result == false) return null;
            return msg;
        }

        /// <summary>
        /// Fixed display name for this request type.
        /// </summary>
        public string RequestName()
        {
            return "交易进货查询";
        }

        /// <summary>
        /// 生鲜配置
        /// </summary>
        /// <returns></returns>
        private PosPluFreshInfo GetFreshSetting()
        {
            string key = "";
            try
            {
                // Each PosPluFresh row's PosPluFreshType selects which setting receives that row's
                // PosPluFreshNO value; a later row of the same type overwrites an earlier one.
                PosPluFreshInfo _PosPluFreshInfo = new PosPluFreshInfo();
                var ret = Utility.DataService.GetDataForSql<DataTable>(dbHelper, @"
SELECT [PosPluFreshNO]
      ,[PosPluFreshAMT]
      ,[PosPluFreshType]
      ,[PosPluFreshType18]
      ,[CreateTime] FROM [dbo].[PosPluFresh]");
                if (ret.Result)
                {
                    foreach (DataRow dr in ret.Data.Rows)
                    {
                        // Lower-casing makes the type match case-insensitive; rows with other
                        // types are ignored.
                        key = dr["PosPluFreshType"].ToString().ToLower();
                        if (key == "number")
                        {
                            _PosPluFreshInfo.PosPluFreshNO = dr["PosPluFreshNO"].ToString().Trim();
                        }
                        else if (key == "accurate")
                        {
                            // A non-numeric value throws here, which makes the whole method return
                            // null.
                            _PosPluFreshInfo.PosPluFreshAMT = int.Parse(dr["PosPluFreshNO"].ToString().Trim());
                        }
                        else if (key == "type")
                        {
                            _PosPluFreshInfo.PosPluFreshType = dr["PosPluFreshNO"].ToString().Trim();
                        }
                        else if (key == "softminus")
                        {
                            _PosPluFreshInfo.PosPluFreshType18 = dr["PosPluFreshNO"].ToString().Trim();
                        }
                    }
                }
                // Without a prefix the setting cannot identify barcodes, so callers get null and
                // search as typed.
                if (string.IsNullOrEmpty(_PosPluFreshInfo.PosPluFreshNO)) return null;
                return _PosPluFreshInfo;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed query or parse, is treated as no fresh-goods
                // configuration.
                return null;
            }
        }

        /// <summary>
        /// 生鲜扫码按价计量处理
        /// </summary>
        /// <param name="FreshSetting">参数</param>
        /// <param name="filter">扫码内容</param>
        /// <param name="weightFlag">是否为称重容器</param>
        /// <param name="realQty">数量</param>
        /// <param name="realPrice">单价</param>
        /// <param name="realAmount">金额</param>
        /// <param name="requiredRefreshPrice">是否需要处理价格</param>
        public void GetFreshItemPrice(PosPluFreshInfo FreshSetting, string filter, bool weightFlag, ref decimal realQty, ref decimal realPrice, ref decimal realAmount, ref bool requiredRefreshPrice)
        {
            // Decodes a 13- or 18-character scale barcode into the ref outputs; PosPluFreshAMT
            // digits set the decimal places of the encoded amount or price.
            int PosPluFreshAMT = 0, dvalue = 0, dfirst = 0, dsecond = 0;
            string unit_group18 = null;
            // -1 marks values the barcode did not supply; any other length returns with all three
            // still -1.
            realQty = -1;
            realAmount = -1;
            realPrice = -1;

            if (filter.Length == 13)
            {
                PosPluFreshAMT = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
                string unit_group = FreshSetting.PosPluFreshType;
                // Five digits from position 7; with PosPluFreshAMT 2, digits 01250 give 12.50.
                dvalue = int.Parse(filter.Substring(7, 5)); //扫码数值
                if (unit_group.Equals("ByAMT"))
                {
                    realAmount = dvalue * 1.0m / PosPluFreshAMT; //金额
                }
                else
                {
                    // Weighed goods are scaled by the same power of ten; counted goods keep the
                    // raw number.
                    realQty = dvalue * 1.0m / (weightFlag ? PosPluFreshAMT : 1); //数量
                }
                // The 13-character path leaves realPrice at -1 and requiredRefreshPrice unchanged.
                return;
            }

            if (filter.Length != 18)
            {
                return;
            }

            // Only the 18-character path clears requiredRefreshPrice.
            requiredRefreshPrice = false;
            PosPluFreshAMT = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
            unit_group18 = FreshSetting.PosPluFreshType18;
            // Most modes split the digits 5+5 at positions 7 and 12; the 非判断 mode splits them 6+4
            // at positions 7 and 13.
            if (unit_group18 != "非判断")
            {
                dfirst = int.Parse(filter.Substring(7, 5));
                dsecond = int.Parse(filter.Substring(12, 5));
            }
            else
            {
                dfirst = int.Parse(filter.Substring(7, 6));
                dsecond = int.Parse(filter.Substring(13, 4));
            }

            switch (unit_group18)
            {
                case "ByAMT":
                    realAmount = dfirst * 1.0m / PosPluFreshAMT;
                    realQty = dsecond * 1.0m / (weightFlag ? 1000 : 1);
                    break;
                // First field is a unit price, second a quantity; with PosPluFreshAMT 2, weighed,
                // 01500 and 00250 give price 15.00, quantity 0.250 and amount 3.75.
                case "ByPrice":
                    realQty = dsecond * 1.0m / (weightFlag ? 1000 : 1);
                    realAmount = dfirst * 1.0m / PosPluFreshAMT * realQty;
                    break;
                case "ByWeight":
                    realQty = dfirst * 1.0m / (weightFlag ? 1000 : 1);
                    realAmount = dsecond * 1.0m / PosPluFreshAMT;
                    break;
                // Same as ByPrice but with the fields swapped: quantity first, unit price second.
                case "ByQty":
                    realQty = dfirst * 1.0m / (weightFlag ? 1000 : 1);
                    realAmount = dsecond * 1.0m / PosPluFreshAMT * realQty;
                    break;
                case "非判断":
                    realAmount = dfirst * 1.0m / PosPluFreshAMT;
                    realQty = dsecond * 1.0m / (weightFlag ? 1000 : 1);
                    break;
            }

            // A zero quantity throws DivideByZeroException; with an unknown mode both values stay
            // -1 and the price becomes 1.
            realPrice = realAmount / realQty;
            // Quantity is rounded to three decimals only after the price has been computed from
            // the unrounded value.
            realQty = decimal.Parse(realQty.ToString("0.000"));
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private static string SqlValue(object value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; null stays
            // null.
            return value?.ToString().Replace("'", "''");
        }
    }
}
