/*
 * Loads every item record from the inventory database into the shared ListItems cache and hands it
 * back in pages of at most 1000 items, starting at the caller's index. The cache is filled only
 * when it is empty or the requested index lies beyond its size, so later page requests are served
 * from memory without a query. Each row is mapped into a W82ItemInfo by column name. Any exception
 * is logged, empties the cache and returns null, so the next call reloads from scratch.
 */
using System;
using System.Linq;
using System.Data;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 물품입하 조회
    /// </summary>
    public partial class ItemInOutHelper
    {

        /// <summary>
        /// 전체 품목 조회
        /// </summary>
        public static W82ItemInfo[] GetItemInfo(int itemIndex)
        {
            // A failure anywhere, including while reading rows or slicing the page, ends in the
            // catch below and never returns a partial page.
            try
            {
                // Reload happens only on an empty cache or an index past its end. For example,
                // with 2500 cached items, index 3000 triggers a reload. Index 2500 does not: it
                // falls through and returns null.
                if (ListItems.Count == 0 || ListItems.Count < itemIndex)
                {
                    //초기화
                    ListItems.Clear();

                    // The connection is disposed at the end of this block even if reading throws,
                    // but the cache has already been cleared, so a failure leaves it partly
                    // filled until the catch below empties it.
                    using (IDbConnection conn = DBHelper.DBInventory(GlobalHelper._Global))
                    {
                        //DB오픈
                        DBHelper.DBOpenConnection(conn);

                        // Runs the query stored in the global query document under this key, with
                        // no parameters, on the connection opened above.
                        IDataReader datareader = DBHelper.getSQLing(GlobalHelper._Global, conn, GlobalHelper._QueryDoc["DM4001"], null);
                        // A new item object is created for every row, so no field values carry
                        // over from one row to the next.
                        W82ItemInfo item;

                        int i = 0;
                        string tmpColName;
                        while (datareader.Read())
                        {
                            item = new W82ItemInfo();
                            i = 0;
                            // Visits every column of the current row, so the row's column order
                            // does not matter.
                            while (i < datareader.FieldCount)
                            {
                                // Null columns are skipped, leaving that property at its default
                                // value.
                                if (!datareader.IsDBNull(i))
                                {
                                    // Columns are matched by exact name. A column not listed in
                                    // the switch is ignored.
                                    tmpColName = datareader.GetName(i);
                                    switch (tmpColName)
                                    {
                                        case "item_code":
                                            // The direct string casts throw if the column holds
                                            // another type. That exception reaches the catch block
                                            // and clears the cache.
                                            item.item_code = (string)datareader.GetValue(i);
                                            break;
                                        case "name":
                                            item.name = (string)datareader.GetValue(i);
                                            break;
                                        case "s_week":
                                            item.s_week = (string)datareader.GetValue(i);
                                            break;
                                        case "remark":
                                            item.remark = (string)datareader.GetValue(i);
                                            break;
                                        case "create_date":
                                            item.create_date = datareader.GetDateTime(i);
                                            break;
                                        case "enable_salt":
                                            // The flag columns are converted to int, and a flag is
                                            // true only when the value equals exactly 1. Any other
                                            // number gives false.
                                            item.enable_salt = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "enable_ofimage":
                                            item.enable_ofimage = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "enable_container":
                                            item.enable_container = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "in_weight":
                                            item.in_weight = (Double)datareader.GetDouble(i);
                                            break;
                                        case "modify_date":
                                            // The nullable date properties are set only when the
                                            // column is non-null, so they stay null otherwise.
                                            item.modify_date = (DateTime?)datareader.GetDateTime(i);
                                            break;
                                        case "code_type":
                                            item.code_type = (string)datareader.GetValue(i);
                                            break;
                                        case "group_code":
                                            item.group_code = (string)datareader.GetValue(i);
                                            break;
                                        case "order_date":
                                            item.order_date = (DateTime?)datareader.GetDateTime(i);
                                            break;
                                        case "oper_id":
                                            item.oper_id = (string)datareader.GetValue(i);
                                            break;
                                        case "oper_date":
                                            item.oper_date = (DateTime?)datareader.GetDateTime(i);
                                            break;
                                        case "ofimage_file":
                                            item.ofimage_file = (string)datareader.GetValue(i);
                                            break;
                                        case "create_name":
                                            item.create_name = (string)datareader.GetValue(i);
                                            break;
                                        case "oper_name":
                                            item.oper_name = (string)datareader.GetValue(i);
                                            break;
                                        case "modify_id":
                                            item.modify_id = (string)datareader.GetValue(i);
                                            break;
                                        case "modify_name":
                                            item.modify_name = (string)datareader.GetValue(i);
                                            break;
                                        case "create_id":
                                            item.create_id = (string)datareader.GetValue(i);
                                            break;
                                        case "enable_barcode":
                                            item.enable_barcode = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "barcode_key":
                                            item.barcode_key = (string)datareader.GetValue(i);
                                            break;
                                        case "enable_marking":
                                            item.enable_marking = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "mk_input":
                                            item.mk_input = (string)datareader.GetValue(i);
                                            break;
                                        case "weighing_method":
                                            item.weighing_method = (string)datareader.GetValue(i);
                                            break;
                                        case "enable_lotno":
                                            item.enable_lotno = (Convert.ToInt32(datareader.GetValue(i)) == 1);
                                            break;
                                        case "r_item_code":
                                            // The r_item_code column is stored in origin_codes,
                                            // not in a property of the same name.
                                            item.origin_codes = (string)datareader.GetValue(i);
                                            break;
                                        case "r_item_code1":
                                            item.r_item_code1 = (string)datareader.GetValue(i);
                                            break;
                                        case "r_item_code2":
                                            item.r_item_code2 = (string)datareader.GetValue(i);
                                            break;
                                        case "r_item_code3":
                                            item.r_item_code3 = (string)datareader.GetValue(i);
                                            break;
                                        case "r_item_code4":
                                            item.r_item_code4 = (string)datareader.GetValue(i);
                                            break;
                                        case "sale_item_code":
                                            // The sale_item_code column is stored in child_codes.
                                            item.child_codes = (string)datareader.GetValue(i);
                                            break;
                                        case "dlevel":
                                            item.dlevel = (string)datareader.GetValue(i);
                                            break;
                                    }
                                }
                                // The counter advances whether or not the column was null, so null
                                // columns are not re-read.
                                i++;
                            }

                            // Rows are appended in the order the query returns them. That order is
                            // what the page offsets below refer to.
                            ListItems.Add(item);
                        }
                        // The reader is closed before the using block disposes the connection.
                        datareader.Close();
                    }
                }

                // A full page is returned when at least 1000 items exist from the index on. For
                // example, with Count 2500 and index 1000, 2500 is at least 2000, so items 1000 to
                // 1999 are returned.
                if (ListItems.Count >= itemIndex + 1000)
                {
                    return ListItems.GetRange(itemIndex, 1000).ToArray();
                }
                else if (ListItems.Count > itemIndex)
                {
                    // Returns the last, shorter page. For example, with Count 2500 and index 2000,
                    // 2500 - 2000 = 500 items are returned.
                    return ListItems.GetRange(itemIndex, ListItems.Count - itemIndex).ToArray();
                }
                else
                {
                    // An index at or past the end of the cache yields null rather than an empty
                    // array. Callers have to treat null as the end of the data.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is written to the debug log under this method's name.
                GlobalHelper._Global.DebugLog("ItemInOutHelper.GetItemInfo", "ERROR : " + ex.ToString());
                // Emptying the cache here means a load that stopped partway is never served. The
                // next call always reloads. A negative index also ends up here, because GetRange
                // throws on it.
                ListItems.Clear();
                // On error the method returns null, the same value as the past-the-end case, so a
                // caller cannot tell the two apart from the result alone.
                return null;
            }
        }

    }

}
