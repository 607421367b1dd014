/*
 * Looks up items for a list request and returns the paged query result as JSON. Execute first
 * checks whether a 13- or 18-character barcode starts with the configured fresh-food prefix. If it
 * does, Execute reads the item's sale price by PLU code, calls GetFreshItemPrice to decode
 * quantity or amount from the label, and replaces the barcode with the PLU code. It then builds a
 * SQL filter from item_no, class_no, the operator's allowed classes and the barcode, and pages
 * over ba_item left-joined to ba_item_plu. GetFreshSetting supplies the prefix and the decoding
 * options from pos_pluf rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Globals;
using Globals.Models;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class ba_item_request : base_achieve_request, IRequest
    {
        #region Property
        /// <summary>
        /// When non-empty, limits the results to this exact item number.
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// Holds a fresh-food label, a short PLU code or an ordinary barcode; Execute may overwrite
        /// it with the PLU code decoded from a fresh label.
        /// </summary>
        public string barcode { get; set; }
        /// <summary>
        /// When non-empty, limits the results to this exact class number.
        /// </summary>
        public string class_no { get; set; }
        //查询的精准度
        public bool accurate { get; set; }
        #endregion

        #region Implementation of IRequest

        public string Execute()
        {
            // Every row gets a constant sale_qty of 1 unless a fresh label supplies a quantity or
            // an amount.
            string saleQtyField = ", 1 as sale_qty";
            bool isFreshPlu = false;

            if (!string.IsNullOrEmpty(barcode) && (barcode.Length == 13 || barcode.Length == 18))
            {
                PosPluFreshInfo FreshSetting = GetFreshSetting();
                if (FreshSetting != null && !string.IsNullOrEmpty(FreshSetting.PosPluFreshNO)
                    && barcode.Length > FreshSetting.PosPluFreshNO.Length
                    && barcode.Substring(0, FreshSetting.PosPluFreshNO.Length) == FreshSetting.PosPluFreshNO)
                {
                    // The PLU code runs from the end of the prefix up to character 7; with prefix
                    // "2", label "2123456012345" gives "123456".
                    string filterCurPlu = barcode.Substring(FreshSetting.PosPluFreshNO.Length, 7 - FreshSetting.PosPluFreshNO.Length);
                    string sqlCmd = string.Format("select b.sale_price from ba_item_plu a" +
                                    " inner join ba_item b on a.item_no=b.item_no" +
                                    " where a.pos_plu_no=@pos_plu_no");
                    SqlParameter[] dbParameter =
                            {
                                Utility.Utility.CreateDbParameter("@pos_plu_no", filterCurPlu)
                            };
                    TigerResult<object> tr = DataService.ExecuteScalar(dbHelper, sqlCmd, dbParameter);
                    if (tr.Result)
                    {
                        decimal itemPrice = decimal.Parse(tr.Data.ToString());
                        decimal itemQty = decimal.Zero;
                        decimal itemReceiptPrice = decimal.Zero;
                        decimal itemAmount = decimal.Zero;
                        bool isweight = false;
                        // The whole label is passed with weightFlag true; the ref values come back
                        // as -1 when the label did not carry them.
                        GetFreshItemPrice(FreshSetting, barcode, true, ref itemQty, ref itemReceiptPrice, ref itemAmount, ref isweight);
                        // From here on the PLU code replaces the scanned label, so the later
                        // filter matches it against pos_plu_no.
                        barcode = filterCurPlu;
                        isFreshPlu = true;
                        // An amount-only label gets its quantity from amount divided by unit
                        // price, so 12.50 at 5.00 gives 2.5; a decoded quantity is used directly;
                        // otherwise the default of 1 stays.
                        if (itemQty == decimal.MinusOne && itemAmount > decimal.Zero)
                        {
                            itemQty = itemAmount / itemPrice;
                            saleQtyField = string.Format(", {0} as sale_qty", itemQty);
                        }
                        else if (itemQty > decimal.MinusOne)
                        {
                            saleQtyField = string.Format(", {0} as sale_qty", itemQty);
                        }
                    }
                }
            }

            string fields = "*" + saleQtyField;
            // Starting with an always-true condition lets each later condition be appended with "
            // and".
            string filter = " 1=1";
            if (!string.IsNullOrEmpty(item_no))
            {
                filter += string.Format(" and a.item_no='{0}'", SqlText(item_no));
            }
            if (!string.IsNullOrEmpty(class_no))
            {
                filter += string.Format(" and a.class_no='{0}'", SqlText(class_no));
            }
            // The returned text is placed inside IN (...) unchanged, so it is not passed through
            // SqlText.
            string userClass = Utility.Utility.GetClsforUser(dbHelper, serial_no, oper_id, false);
            if (!string.IsNullOrEmpty(userClass))
            {
                filter += string.Format(" and a.class_no in ({0})", userClass);
            }
            if (!string.IsNullOrEmpty(barcode))
            {
                // Trimming happens only here, after the fresh-label check has already used the
                // untrimmed length.
                barcode = barcode.Trim();
                // Decoded fresh-food PLU codes are looked up as PLU numbers; other short codes of
                // 4 to 6 characters are looked up as PLU numbers only when the auto-check setting is on.
                if (isFreshPlu || (barcode.Length >= 4 && barcode.Length <= 6 && Utility.Utility.GetAutoCheckSetting(dbHelper)))
                {
                    // Alias b is the left-joined ba_item_plu, so only items that have a PLU row
                    // can match this condition.
                    filter += string.Format(" and b.pos_plu_no='{0}'", SqlText(barcode));
                }
                else
                {
                    filter += string.Format(" and a.barcode='{0}'", SqlText(barcode));
                }
            }

            // No '&' appears here, so the Split below yields a single-element table list.
            string tables = "ba_item a left outer join ba_item_plu b on a.item_no=b.item_no";
            string keyField = "a.item_no";
            string groupStr = "";
            string orderbyStr = " a.item_no";

            //获取表单
            try
            {
                // Pages the rows by pageSize and page, in item_no order, and serializes the whole
                // result object.
                var json = JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaItem>>(dbHelper, fields, filter, groupStr, orderbyStr, keyField, tables.Split('&'), pageSize, page));
                return json;
            }
            catch (Exception httpEx)
            {
                Logs.Error("httpErr", httpEx.Message);
                // Exceptions from the query or from serialization come back as a JSON error string
                // instead of being thrown.
                return "{\"result\":false,\"msg\":\"" + string.Format("Exception:CODE:510，Msg{0}", httpEx.Message) + "\"}";
            }
        }

        public string RequestName()
        {
            return "ba_item_list";
        }

        #endregion

        #region PrivateMethod
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, for example O'Brien
        /// becomes O''Brien; null passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the enabled 'Default' pos_pluf rows and maps plu_fm_0 by style: 01 is the prefix,
        /// 02 the number of decimal places, 03 the 13-character type and 04 the 18-character type.
        /// A later row of the same style overwrites an earlier one. The method returns null when no
        /// prefix is found or when any exception occurs, such as a non-numeric 02 value.
        /// </summary>
        private PosPluFreshInfo GetFreshSetting()
        {
            try
            {
                string wayno;
                PosPluFreshInfo PluFreshSetting = new PosPluFreshInfo();
                TigerResult<DataTable> tr = DataService.GetDataForSql<DataTable>(dbHelper,
                    "Select * From pos_pluf Where pos_plu_id='Default' and allow_flag='Y'");
                if (tr.Result)
                {
                    foreach (DataRow dr in tr.Data.Rows)
                    {
                        wayno = dr["plu_fm_style"].ToString().ToLower();
                        if (wayno == "01")
                        {
                            PluFreshSetting.PosPluFreshNO = dr["plu_fm_0"].ToString().Trim();
                        }
                        else if (wayno == "02")
                        {
                            PluFreshSetting.PosPluFreshAMT = int.Parse(dr["plu_fm_0"].ToString().Trim());
                        }
                        else if (wayno == "03")
                        {
                            PluFreshSetting.PosPluFreshType = dr["plu_fm_0"].ToString().Trim();
                        }
                        else if (wayno == "04")
                        {
                            PluFreshSetting.PosPluFreshType18 = dr["plu_fm_0"].ToString().Trim();
                        }
                    }
                }
                if (string.IsNullOrEmpty(PluFreshSetting.PosPluFreshNO))
                {
                    return null;
                }
                return PluFreshSetting;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 生食品类校验操作
        /// </summary>
        public void GetFreshItemPrice(PosPluFreshInfo FreshSetting, string filter, bool weightFlag,
            ref decimal realQty, ref decimal realPrice, ref decimal realAmount, ref bool requiredRefreshPrice)
        {
            int pos_plu_amt = 0;
            int combinedtimes = 0;
            int valuebit = 0;
            int frontbit = 0;
            int backbit = 0;
            string freshType18 = null;
            // All three outputs start at -1 so the caller can tell which values the label
            // supplied; requiredRefreshPrice is changed only on the 18-character path.
            realQty = decimal.MinusOne;
            realAmount = decimal.MinusOne;
            realPrice = decimal.MinusOne;
            if (filter.Length == 13)
            {
                // PosPluFreshAMT is a power of ten, so 2 gives a divisor of 100.
                pos_plu_amt = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
                string fn = FreshSetting.PosPluFreshType;
                // Characters 8 to 12 hold the value, and the 13th is not read; for "2123456012345"
                // this yields 1234, which becomes 12.34 with a divisor of 100.
                valuebit = int.Parse(filter.Substring(7, 5));
                // Type "890" treats the value as an amount; any other type treats it as a
                // quantity, scaled only when weightFlag is set.
                if (fn.Equals("890"))
                {
                    realAmount = valuebit * 1.0m / pos_plu_amt;
                }
                else
                {
                    realQty = valuebit * 1.0m / (weightFlag ? pos_plu_amt : 1);
                }
                return;
            }
            // Any other length returns with every output still -1.
            if (filter.Length != 18)
            {
                return;
            }
            requiredRefreshPrice = false;
            pos_plu_amt = (int)Math.Pow(10, FreshSetting.PosPluFreshAMT);
            combinedtimes = pos_plu_amt;
            freshType18 = FreshSetting.PosPluFreshType18;
            // Type 95 splits characters 8 to 17 into 5 and 5 digits, and other types split them
            // into 6 and 4; the 18th character is not read.
            if (freshType18 != "95")
            {
                frontbit = int.Parse(filter.Substring(7, 6));
                backbit = int.Parse(filter.Substring(13, 4));
            }
            else
            {
                frontbit = int.Parse(filter.Substring(7, 5));
                backbit = int.Parse(filter.Substring(12, 5));
            }
            int weightRatio = weightFlag ? 1000 : 1;
            // Types 84 and 95 put the amount first and the quantity second, and 92 reverses that
            // order. Types 93 and 94 carry a unit price that is multiplied by the quantity. For
            // example, in type 84, front 001250 with a divisor of 100 gives 12.50, and back 2500
            // divided by 1000 gives 2.5.
            if (freshType18 == "84")
            {
                realAmount = frontbit * 1.0m / pos_plu_amt;
                realQty = backbit * 1.0m / weightRatio;
            }
            else if (freshType18 == "93")
            {
                realQty = backbit * 1.0m / weightRatio;
                realAmount = frontbit * 1.0m / pos_plu_amt * realQty;
            }
            else if (freshType18 == "92")
            {
                realQty = frontbit * 1.0m / weightRatio;
                realAmount = backbit * 1.0m / combinedtimes;
            }
            else if (freshType18 == "94")
            {
                realQty = frontbit * 1.0m / weightRatio;
                realAmount = backbit * 1.0m / combinedtimes * realQty;
            }
            else if (freshType18 == "95")
            {
                realAmount = frontbit * 1.0m / pos_plu_amt;
                realQty = backbit * 1.0m / weightRatio;
            }
            // For an unrecognised type, amount and quantity are both -1, so the price comes out as
            // 1.
            realPrice = realAmount / realQty;
            // Rounds the quantity to three decimals through a string round trip; the price above
            // uses the unrounded quantity.
            realQty = decimal.Parse(realQty.ToString("#######0.000"));
        }
        #endregion
    }
}
