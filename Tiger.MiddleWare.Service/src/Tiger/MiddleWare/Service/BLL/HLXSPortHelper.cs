/*
 * Static helpers that serve an HLXS interface by reading and writing a SQL Server retail database:
 * stock lookups; add, edit and delete for the category, brand, unit, supplier and item tables;
 * purchase-order creation; and reads of sale flows, pay flows and orders. Each data method gets
 * its helper from GlobalHelper._Global.GetDBHelper() and wraps its work in try/catch. Writes
 * report failure as a W82RetMsg with State false and the exception text, while reads log the error
 * and return an empty or null result. Multi-statement writes run on one IDbTransaction and commit
 * only once every statement has succeeded. Insert and select column lists come from model
 * properties through CreateSqlHelper, and read rows are mapped back with CreateSqlHelper.SetVal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Data;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using System.Reflection;
using System.Data.Common;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// HLXS 接口处理
    /// </summary>
    public class HLXSPortHelper
    {

        /// <summary>
        /// 获取分公司商品库存
        /// </summary>
        /// <param name="item_no">商品编码</param>
        /// <returns></returns>
        public static W82BranchStock GetBranchStock(string item_no)
        {
            // Created before the try, so callers always receive an object: with default fields
            // when no row matches or the query throws. A failure shows up only in the database
            // error log.
            var branchStock = new W82BranchStock();
            try
            {
                // The using block disposes the connection, and the reader is opened on this same
                // connection.
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // The code is trimmed before binding, so " A01 " looks up "A01". A null
                    // item_no throws here, is logged, and the empty stock object is returned.
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, "select item_no,qty1,price2 from BDTSDL where item_no=@item_no",
                        new SqlParameter("@item_no", item_no.Trim()));
                    // Only the first matching row is read; any further BDTSDL rows with the same
                    // item_no are ignored.
                    if (reader.Read())
                    {
                        // qty1 maps to stock_qty and price2 to cost_price. Each column is checked
                        // for DBNull, so a null column leaves its field at the default. GetDecimal
                        // expects a decimal column; any other type throws and ends in the catch.
                        if (!reader.IsDBNull(0)) branchStock.item_no = reader.GetString(0);
                        if (!reader.IsDBNull(1)) branchStock.stock_qty = reader.GetDecimal(1);
                        if (!reader.IsDBNull(2)) branchStock.cost_price = reader.GetDecimal(2);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取商品库存数据异常：" + e.ToString());
            }
            return branchStock;
        }

        /// <summary>
        /// 获取分公司商品库存
        /// </summary>
        /// <returns></returns>
        public static W82BranchStock[] GetBranchStocks()
        {
            // Filled row by row, so if the read fails partway the returned array still holds the
            // rows read before the exception.
            List<W82BranchStock> list = new List<W82BranchStock>();
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // No filter is applied; every BDTSDL row becomes one W82BranchStock.
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, "select item_no,qty1,price2 from BDTSDL");
                    while (reader.Read())
                    {
                        // A new object per row keeps list entries from sharing the same instance.
                        W82BranchStock branchStock = new W82BranchStock();
                        if (!reader.IsDBNull(0)) branchStock.item_no = reader.GetString(0);
                        if (!reader.IsDBNull(1)) branchStock.stock_qty = reader.GetDecimal(1);
                        if (!reader.IsDBNull(2)) branchStock.cost_price = reader.GetDecimal(2);
                        list.Add(branchStock);
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取商品库存数据异常：" + e.ToString());
            }
            // Returns an empty array, never null, when the table is empty or the query fails
            // before the first row.
            return list.ToArray();
        }

        public static W82RetMsg EditClassInfo(string classNo, string newClassName)
        {
            var msg = new W82RetMsg();
            try
            {
                // Unlike the other add and delete methods, this one opens its own connection and
                // passes it to ExecuteNonQuery.
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // The affected-row count is not checked, so an update whose class_no matches
                    // no row still reports State true.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(conn, "update BTCLAS set class_name=@class_name where class_no=@class_no",
                        new SqlParameter("@class_name", newClassName.Trim()),
                        new SqlParameter("@class_no", classNo.Trim())
                        );
                    msg.State = true;
                    msg.Msg = "更新成功";
                }
            }
            catch (Exception e)
            {
                // e.ToString() includes the stack trace. This is also where a null argument ends
                // up, because Trim throws inside the try.
                msg.State = false;
                msg.Msg = "更新门店类别添加失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg DeleteClassInfo(string classNo)
        {
            var msg = new W82RetMsg();
            try
            {
                // No connection is passed, so opening and closing the connection is left to this
                // helper overload.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from BTCLAS where class_no=@class_no",
                    new SqlParameter("@class_no", classNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "删除成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "删除门店类别失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertClassInfo(string classNo, string className)
        {
            var msg = new W82RetMsg();
            try
            {
                // Both values are trimmed. Any database error, such as a key or length violation,
                // ends in the catch with State false.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into BTCLAS(class_no,class_name) values(@class_no,@class_name)",
                   new SqlParameter("@class_no", classNo.Trim()),
                   new SqlParameter("@class_name", className.Trim())
                   );
                msg.State = true;
                msg.Msg = "添加成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "添加门店类别失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg EditBrandInfo(string brandNo, string newBrandName)
        {
            var msg = new W82RetMsg();
            try
            {
                // Same pattern as EditClassInfo, but against BTPINF and without an explicit
                // connection. A brand_no that matches nothing still returns State true.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("update BTPINF set brand_name=@brand_name where brand_no=@brand_no",
                    new SqlParameter("@brand_name", newBrandName.Trim()),
                    new SqlParameter("@brand_no", brandNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "更新成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "更新商品品牌添加失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg DeleteBrandInfo(string brandNo)
        {
            var msg = new W82RetMsg();
            try
            {
                // Deletes every BTPINF row with the trimmed brand_no. No row count is checked, so
                // an unknown code also reports success.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from BTPINF where brand_no=@brand_no",
                    new SqlParameter("@brand_no", brandNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "删除成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "删除商品品牌失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertBrandInfo(string brandNo, string brandName)
        {
            var msg = new W82RetMsg();
            try
            {
                // A null brandNo or brandName throws on Trim and is reported through the catch as
                // State false.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into BTPINF(brand_no,brand_name) values(@brand_no,@brand_name)",
                   new SqlParameter("@brand_no", brandNo.Trim()),
                   new SqlParameter("@brand_name", brandName.Trim())
                   );
                msg.State = true;
                msg.Msg = "添加成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "添加商品品牌失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg EditUnitInfo(string unitNo, string newUnitName)
        {
            var msg = new W82RetMsg();
            try
            {
                // Renames the unit in BTUNIT keyed by the trimmed unit_no. The result does not
                // depend on how many rows changed.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("update BTUNIT set unit_name=@unit_name where unit_no=@unit_no",
                    new SqlParameter("@unit_name", newUnitName.Trim()),
                    new SqlParameter("@unit_no", unitNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "更新成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "更新商品单位添加失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg DeleteUnitInfo(string unitNo)
        {
            var msg = new W82RetMsg();
            try
            {
                // Removes BTUNIT rows for the trimmed code. An unmatched code still returns State
                // true.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from BTUNIT where unit_no=@unit_no",
                    new SqlParameter("@unit_no", unitNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "删除成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "删除商品单位失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertUnitInfo(string unitNo, string unitName)
        {
            var msg = new W82RetMsg();
            try
            {
                // Inserts one BTUNIT row. Database errors reach the caller only as the message
                // text.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into BTUNIT(unit_no,unit_name) values(@unit_no,@unit_name)",
                   new SqlParameter("@unit_no", unitNo.Trim()),
                   new SqlParameter("@unit_name", unitName.Trim())
                   );
                msg.State = true;
                msg.Msg = "添加成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "添加商品单位失败：" + e.ToString();
            }
            return msg;
        }

        /// <summary>
        /// Updates only the listed supplier properties. Each name in editColumns must be a property
        /// of W82HLSupInfo; any other name returns State false before any SQL runs. The same
        /// name is used as both the column and the parameter name, so it
        /// must also match a BDTMMA column.
        /// </summary>
        public static W82RetMsg EditSupInfo(string[] editColumns, W82HLSupInfo newSupInfo)
        {
            var msg = new W82RetMsg();
            // Starts the SET list with sup_no=@sup_no so every later column can be appended with a
            // leading comma; it writes the key back to itself. Example: editColumns
            // {"sup_name","tel"} gives "update BDTMMA set
            // sup_no=@sup_no,sup_name=@sup_name,tel=@tel where sup_no=@sup_no".
            string sql = "update BDTMMA set sup_no=@sup_no";
            // Rejects a missing key, a null column list or an empty one before any reflection or
            // SQL.
            if (string.IsNullOrEmpty(newSupInfo.sup_no) || editColumns == null || editColumns.Count() == 0)
            {
                msg.State = false;
                msg.Msg = "供应商编号或更新字段不能为空";
                return msg;
            }
            Type supInfo = newSupInfo.GetType();
            var sqlParams = new List<SqlParameter>();
            foreach (var colName in editColumns)
            {
                // GetProperty is case-sensitive and receives the untrimmed name, while the SQL
                // uses the trimmed name. So " sup_name" with a leading space fails this lookup.
                PropertyInfo info = supInfo.GetProperty(colName);
                // One unknown name aborts the whole update, with the same message used for empty
                // input.
                if (info == null)
                {
                    msg.State = false;
                    msg.Msg = "供应商编号或更新字段不能为空";
                    return msg;
                }
                object val = info.GetValue(newSupInfo, null);
                sql += "," + colName.Trim() + "=@" + colName.Trim();
                // A bool property is sent as the string "1" or "0". A bool value is never null, so
                // val.ToString() is safe here.
                if (info.PropertyType == typeof(bool))
                {
                    sqlParams.Add(new SqlParameter("@" + colName.Trim(), bool.Parse(val.ToString()) ? "1" : "0"));
                    continue;
                }
                // Null values become an empty string and everything else is sent as trimmed text.
                // Numbers and dates therefore reach the database as strings, and
                // DateTime.ToString() follows the current culture.
                sqlParams.Add(new SqlParameter("@" + colName.Trim(), val == null ? "" : val.ToString().Trim()));
            }
            sql += " where sup_no=@sup_no";
            // Added after the loop and not trimmed. This one parameter serves both the SET
            // assignment and the WHERE filter.
            sqlParams.Add(new SqlParameter("@sup_no", newSupInfo.sup_no));
            try
            {
                // Runs as a single statement without a transaction. Only exceptions produce State
                // false.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql, sqlParams.ToArray());
                msg.State = true;
                msg.Msg = "更新成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "更新供应商失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg DeleteSupInfo(string supNo)
        {
            var msg = new W82RetMsg();
            try
            {
                // Deletes by trimmed sup_no. The row count is not checked.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from BDTMMA where sup_no=@sup_no",
                    new SqlParameter("@sup_no", supNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "删除成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "删除供应商失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertSupInfo(W82HLSupInfo supInfo)
        {
            // Filled by GetInsertSql through ref, with the parameter values matching the generated
            // column list.
            var parms = new List<SqlParameter>();
            var msg = new W82RetMsg();
            // Both the existence check and the insert below run on this transaction. It is
            // committed only after a successful insert and rolled back in the catch.
            IDbTransaction transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
            DateTime oper_date = supInfo.oper_date;
            // A year of 2000 or 1900 is treated as an unset date and replaced with the current
            // time. This happens before the SQL is built, so the insert carries the replacement.
            // For example, an oper_date in year 1900 becomes DateTime.Now.
            if (oper_date.ToString("yyyy") == "2000" || oper_date.ToString("yyyy") == "1900")
            {
                supInfo.oper_date = DateTime.Now;
            }
            // The SQL and parameters are built before the duplicate check, from the values supInfo
            // holds at this point.
            string sup_sql = "insert into BDTMMA" + CreateSqlHelper.GetInsertSql(supInfo, ref parms);
            try
            {
                // ExecuteScalar returns null when no row matches, and the literal 1 when the
                // supplier already exists.
                object exists = GlobalHelper._Global.GetDBHelper().ExecuteScalar(transaction, "select 1 from BDTMMA where sup_no=@sup_no",
                    new SqlParameter("@sup_no", supInfo.sup_no.Trim()));
                if (exists != null && !string.IsNullOrEmpty(exists.ToString()))
                {
                    // A duplicate is reported as State true with an "already exists" message plus
                    // a log entry. Nothing is inserted, so resubmitting the same sup_no counts as
                    // success.
                    msg.State = true;
                    msg.Msg = string.Format("供应商编号：{0} 已存在！", supInfo.sup_no.Trim());
                    GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", string.Format("供应商编号：{0} 重复提交", supInfo.sup_no.Trim()));
                }
                else
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, sup_sql, parms.ToArray());
                    msg.State = true;
                    msg.Msg = string.Format("供应商编号：{0} 添加成功！", supInfo.sup_no.Trim());
                    // Commit happens only after the insert statement has succeeded.
                    transaction.Commit();
                }
            }
            catch (Exception e)
            {
                // The failure is logged before the rollback, and the same text is returned to the
                // caller.
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", string.Format("供应商编号：{0} 添加失败：", supInfo.sup_no.Trim()) + e.ToString());
                msg.State = false;
                if (transaction != null)
                    transaction.Rollback();
                msg.Msg = string.Format("供应商编号：{0} 添加失败：",supInfo.sup_no.Trim()) + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg EditItemInfo(string[] editColumns, W82ItemInfo newItem)
        {
            var msg = new W82RetMsg();
            // Same SET-building pattern as EditSupInfo, against BTMSKU keyed by item_no. Example:
            // {"item_name"} gives "update BTMSKU set item_no=@item_no,item_name=@item_name where
            // item_no=@item_no".
            string sql = "update BTMSKU set item_no=@item_no";
            if (string.IsNullOrEmpty(newItem.item_no) || editColumns == null || editColumns.Count() == 0)
            {
                msg.State = false;
                msg.Msg = "商品编码或更新字段不能为空";
                return msg;
            }
            Type itemInfo = newItem.GetType();
            var sqlParams = new List<SqlParameter>();
            foreach (var colName in editColumns)
            {
                // The lookup uses the untrimmed name, and unknown names abort with the empty-input
                // message. Each name must be both a W82ItemInfo property and a BTMSKU column.
                PropertyInfo info = itemInfo.GetProperty(colName);
                if (info == null)
                {
                    msg.State = false;
                    msg.Msg = "商品编码或更新字段不能为空";
                    return msg;
                }
                object val = info.GetValue(newItem, null);
                sql += "," + colName.Trim() + "=@" + colName.Trim();
                // Bools become "1" or "0". Other values become trimmed strings, and nulls become
                // an empty string.
                if (info.PropertyType == typeof(bool))
                {
                    sqlParams.Add(new SqlParameter("@" + colName.Trim(), bool.Parse(val.ToString()) ? "1" : "0"));
                    continue;
                }
                sqlParams.Add(new SqlParameter("@" + colName.Trim(), val == null ? "" : val.ToString().Trim()));
            }
            sql += " where item_no=@item_no";
            // The key is bound untrimmed, so trailing spaces in item_no are part of the match.
            sqlParams.Add(new SqlParameter("@item_no", newItem.item_no));
            try
            {
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql, sqlParams.ToArray());
                msg.State = true;
                msg.Msg = "更新成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "更新商品信息失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertItemInfos(W82ItemInfo[] itemInfos)
        {
            var msg = new W82RetMsg();
            // All items share one transaction. The first item whose result has State false rolls
            // back every earlier insert and returns that item's message. On success the last
            // item's message is returned. With an empty array nothing is inserted, the transaction
            // is committed, and the untouched W82RetMsg created above is returned.
            IDbTransaction trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
            foreach (W82ItemInfo itemInfo in itemInfos)
            {
                // An existing item_no returns State true, so duplicates are skipped without
                // stopping the batch.
                msg = InsertItemInfo(trans, itemInfo);
                if (!msg.State)
                {
                    trans.Rollback();
                    return msg;
                }
            }
            trans.Commit();
            return msg;
        }

        public static W82RetMsg InsertItemInfo(W82ItemInfo itemInfo)
        {
            var msg = new W82RetMsg();
            // Gives a single item its own transaction: commit when the shared insert reports
            // success, roll back otherwise.
            IDbTransaction trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
            msg = InsertItemInfo(trans, itemInfo);
            if (msg.State)
                trans.Commit();
            else
                trans.Rollback();
            return msg;
        }

        /// <summary>
        /// Shared by both public entry points. It never commits or rolls back; the caller owns the
        /// transaction and decides from State. Both parameters are typed object and cast to
        /// IDbTransaction and W82ItemInfo.
        /// </summary>
        private static W82RetMsg InsertItemInfo(object trans, object itemInfo)
        {
            var msg = new W82RetMsg();
            List<SqlParameter> parms = new List<SqlParameter>();
            // The SQL is built before validation. A validation failure returns without touching
            // the database.
            string item_sql = "insert into BTMSKU" + CreateSqlHelper.GetInsertSql(itemInfo, ref parms);
            // msg.Msg can be passed by ref because it is a field. CheckItem writes the reason into
            // it when it returns false.
            msg.State = CheckItem(itemInfo, ref msg.Msg);
            if (!msg.State) return msg;
            try
            {
                // The existence check runs inside the caller's transaction, so items inserted
                // earlier in the same batch are already visible. item_no is not trimmed here.
                object exists = GlobalHelper._Global.GetDBHelper().ExecuteScalar((IDbTransaction)trans, "select 1 from BTMSKU where item_no=@item_no",
                    new SqlParameter("@item_no", ((W82ItemInfo)itemInfo).item_no));
                if (exists != null && !string.IsNullOrEmpty(exists.ToString()))
                {
                    // A duplicate counts as success, with a log entry, so a batch continues past
                    // it.
                    msg.State = true;
                    msg.Msg = String.Format("商品编码：{0} 已存在！", ((W82ItemInfo)itemInfo).item_no.Trim());
                    GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", String.Format("商品编码：{0} 已存在！", ((W82ItemInfo)itemInfo).item_no.Trim()));
                }
                else
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery((IDbTransaction)trans, item_sql, parms.ToArray());
                    msg.State = true;
                    msg.Msg = String.Format("商品编码：{0} 添加成功！", ((W82ItemInfo)itemInfo).item_no.Trim());
                }
            }
            catch (Exception e)
            {
                // No rollback here; the callers roll back when they see State false.
                msg.State = false;
                msg.Msg = String.Format("商品编码：{0} 添加失败：", ((W82ItemInfo)itemInfo).item_no.Trim()) + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg DeleteItemInfo(string itemNo)
        {
            var msg = new W82RetMsg();
            try
            {
                // Deletes BTMSKU rows for the trimmed item_no. An unmatched code still reports
                // success.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from BTMSKU where item_no=@item_no",
                    new SqlParameter("@item_no", itemNo.Trim())
                    );
                msg.State = true;
                msg.Msg = "删除成功";
            }
            catch (Exception e)
            {
                msg.State = false;
                msg.Msg = "删除商品失败：" + e.ToString();
            }
            return msg;
        }

        public static W82RetMsg InsertInOrderInfo(W82ReturnOrderInfo inStockOrderInfo)
        {
            var msg = new W82RetMsg();
            IDbTransaction trans = null;
            // Store and supplier codes come from settings and are written into every order master.
            // Both must be non-empty before the database is touched.
            string stockNo = SettingHelper.GetStockNo();
            string supNo = SettingHelper.GetSupNo();
            if (string.IsNullOrEmpty(stockNo) || string.IsNullOrEmpty(supNo))
            {
                msg.State = false;
                msg.Msg = "请先设置门店编码和供应商编码";
                return msg;
            }
            var parms = new List<SqlParameter>();
            // This method opens its own connection and starts the transaction on it. The counter
            // update, master, details and status rows all commit or roll back together.
            using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
            {
                try
                {
                    conn.Open();
                    // -1 means no counter value has been read yet.
                    int NO = -1;
                    trans = conn.BeginTransaction();
                    // Looks for today's BDTNO row for fsys '10', with style 112 giving yyyyMMdd.
                    // If no row exists for today, the method stops with a "no numbering
                    // configuration" message.
                    object hasNO = GlobalHelper._Global.GetDBHelper().ExecuteScalar(trans, "select id from [dbo].BDTNO where todate=convert(varchar(8),getdate(),112) and fsys='10'", null);
                    object No;
                    if (hasNO != null)
                    {
                        // When today's row holds id 0, a shared counter is used: id is read from
                        // the first fsys '10' row of any date, and the update below changes every
                        // fsys '10' row. Otherwise today's row supplies the counter.
                        if (hasNO.ToString().Trim() == "0")
                        {
                            No = GlobalHelper._Global.GetDBHelper().ExecuteScalar(trans, "select id from [dbo].BDTNO where fsys='10'", null);
                        }
                        else
                        {
                            No = GlobalHelper._Global.GetDBHelper().ExecuteScalar(trans, "select id from [dbo].BDTNO where todate="
                                + DateTime.Now.ToString("yyyyMMdd") + "  and fsys='10'", null);
                        }
                        if (No != null)
                        {
                            // int.Parse throws on a non-integer id. The catch then rolls back the
                            // whole order.
                            NO = int.Parse(No.ToString());
                        }
                    }
                    else
                    {
                        msg.State = false;
                        msg.Msg = "没有票据编号配置信息！";
                        trans.Rollback();
                        return msg;
                    }
                    // NO stays -1 when no counter was read or the stored id is -1. In shared mode
                    // that means locked, and the order is refused. Otherwise a today's row with id
                    // -1 is inserted so the update below finds a row, and the first number becomes
                    // 0.
                    if (NO == -1)
                    {
                        if (hasNO.ToString().Trim() == "0")
                        {
                            msg.State = false;
                            msg.Msg = "票据编号已被锁定！";
                            trans.Rollback();
                            return msg;
                        }
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, "insert into BDTNO(todate,fsys,id) values(convert(varchar(8),getdate(),112),'10',-1)", null);
                    }
                    // Increments the counter: a stored 7 becomes 8, and the update writes 8 back
                    // before the sheet number is formed.
                    NO = NO + 1;
                    if (hasNO.ToString().Trim() == "0")
                    {
                        // NO is an int, so concatenating it into the SQL yields digits only. The
                        // shared mode updates every fsys '10' row; the daily mode updates only
                        // today's row.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, "update BDTNO set id=" + NO + " where fsys='10'", null);
                    }
                    else
                    {
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, "update BDTNO set id=" + NO + " where fsys='10' and todate='"
                            + DateTime.Now.ToString("yyyyMMdd") + "'", null);
                    }
                    // The sheet prefix comes from BDTSYS.pno for fsys '10'. A missing or empty
                    // value aborts with a rollback.
                    object sheetNO = GlobalHelper._Global.GetDBHelper().ExecuteScalar(trans, "select pno from BDTSYS where fsys='10'", null);
                    string sheetPrefix;
                    if (sheetNO != null && !string.IsNullOrEmpty(sheetNO.ToString()))
                    {
                        sheetPrefix = sheetNO.ToString().Trim();
                    }
                    else
                    {
                        msg.State = false;
                        msg.Msg = "配置没有票据编码配置信息！";
                        trans.Rollback();
                        return msg;
                    }
                    // Prefix + yyMMdd + counter padded to four digits. With prefix "PI" and NO 8,
                    // the result is "PI", then today's six date digits, then "0008". PadLeft never
                    // truncates, so counters above 9999 add digits.
                    string sheet_no = sheetPrefix + DateTime.Now.ToString("yyMMdd") + NO.ToString().PadLeft(4, '0');
                    var orderMaster = inStockOrderInfo.OrderMaster;
                    // Validation runs after the counter update, on the same transaction. The dates
                    // must not fall in year 1900 or 2000, and oper_id must not be empty.
                    msg.State = CheckSheetMaster(orderMaster, ref msg.Msg);
                    if (!msg.State) return msg;
                    // These values override whatever the caller sent: the generated sheet number,
                    // the configured supplier and store, and db_no "00001".
                    orderMaster.sheet_no = sheet_no.Trim();
                    orderMaster.supcust_no = supNo.Trim();
                    orderMaster.branch_no = stockNo.Trim();
                    orderMaster.db_no = "00001";
                    // The approve flag is remembered and then cleared, so the master row is always
                    // stored unapproved. When the flag was set, a BDTGCF row is added after the
                    // details.
                    var isApprove = orderMaster.approve_flag;
                    if (isApprove)
                    {
                        orderMaster.approve_flag = false;
                    }
                    // The insert columns and parameters come from the object's properties.
                    string masterSql = "insert into BDTGSM" +
                        CreateSqlHelper.GetInsertSql(orderMaster, ref parms);
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, masterSql, parms.ToArray());
                    // parms is reused for each detail insert, so it is emptied after every
                    // statement.
                    parms.Clear();
                    // Details are numbered by position: three details get line_no 1, 2 and 3, all
                    // with the same sheet_no. Each is validated before its insert.
                    for (int i = 0; i < inStockOrderInfo.OrderDetails.Count(); i++)
                    {
                        msg.State = CheckSheetDetail(inStockOrderInfo.OrderDetails[i], ref msg.Msg);
                        if (!msg.State) return msg;
                        inStockOrderInfo.OrderDetails[i].sheet_no = sheet_no.Trim();
                        inStockOrderInfo.OrderDetails[i].line_no = i + 1;
                        masterSql = "insert into BDTGSD" + CreateSqlHelper.GetInsertSql(inStockOrderInfo.OrderDetails[i], ref parms);
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, masterSql, parms.ToArray());
                        parms.Clear();
                    }
                    // Every order gets a BDTGST row with oper_id 103. sheet_no is quoted into the
                    // SQL text.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, "insert into BDTGST(sheet_no,oper_id) values('" + sheet_no + "',103)", null);
                    if (isApprove)
                    {
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, "insert into BDTGCF(sheet_no,oper_id) values('"+ sheet_no + "',103)", null);
                    }
                    msg.State = true;
                    msg.Msg = "进货单添加成功。";
                    // Commit is reached only after the master, all details and the status rows
                    // have been inserted.
                    trans.Commit();
                }
                catch (Exception e)
                {
                    // Any exception rolls back everything, including the counter increment, so the
                    // sheet number is not consumed.
                    msg.State = false;
                    msg.Msg = "进货单添加失败：" + e.ToString();
                    if (trans != null)
                        trans.Rollback();
                }
            }
            return msg;
        }

        public static W82SaleFlow[] GetBranchSaleFlows(decimal comNo)
        {
            W82SaleFlow saleFlow;
            List<W82SaleFlow> saleFlowList = new List<W82SaleFlow>();
            string sql;
            try
            {
                // The column list is derived from W82SaleFlow's properties. An empty list returns
                // null without querying.
                sql = "select " + CreateSqlHelper.GetSelectSql(new W82SaleFlow());
                if (string.IsNullOrEmpty(sql))
                   return null;
                // comNo is appended as its decimal text, filtering BDTSFK to one company.
                sql = sql + " from BDTSFK where com_no=" + comNo;
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql, null);
                    // && binds tighter than ||, so any result with at least one table takes this
                    // branch. A query with no rows therefore returns an empty array rather than
                    // null.
                    if (ds != null && ds.Tables.Count != 0 || ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            saleFlow = new W82SaleFlow();
                            // SetVal fills the new object's properties from the row's columns, and
                            // its return value is cast back to the row type.
                            saleFlow = (W82SaleFlow)CreateSqlHelper.SetVal(saleFlow, row);
                            saleFlowList.Add(saleFlow);
                        }
                        return saleFlowList.ToArray();
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and turned into null, so callers must handle both null and an
                // empty array.
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取分公司消费流水数据异常：" + e.ToString());
                return null;
            }
        }

        public static W82PayFlow[] GetBranchPayFlows(decimal comNo)
        {
            W82PayFlow payFlow;
            List<W82PayFlow> payFlowList = new List<W82PayFlow>();
            string sql;
            try
            {
                // Same pattern as GetBranchSaleFlows, with columns from W82PayFlow read from
                // BDTSPA.
                sql = "select " + CreateSqlHelper.GetSelectSql(new W82PayFlow());
                if (string.IsNullOrEmpty(sql))
                    return null;
                sql = sql + " from BDTSPA where com_no="+ comNo;
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql, null);
                    // Any returned table enters this branch, so an empty result gives an empty
                    // array. Null is returned only when the column list is empty or an error
                    // occurs.
                    if (ds != null && ds.Tables.Count != 0 || ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            payFlow = new W82PayFlow();
                            // Each row is mapped onto a new W82PayFlow by matching property names.
                            payFlow = (W82PayFlow)CreateSqlHelper.SetVal(payFlow, row);
                            payFlowList.Add(payFlow);
                        }
                        return payFlowList.ToArray();
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取分公司支付流水数据异常：" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取门店进货订单
        /// </summary>
        /// <returns></returns>
        public static W82InOrderInfo[] GetInStockOrders(DateTime startDate,DateTime endDate)
        {
            List<W82InOrderInfo> list = new List<W82InOrderInfo>();
            string sql;
            try
            {
                // The master column list comes from W82InOrderMaster. An empty list returns null.
                sql = "select " + CreateSqlHelper.GetSelectSql(new W82InOrderMaster());
                if (string.IsNullOrEmpty(sql))
                   return null;
                // Both bounds are formatted as yyyy-MM-dd, dropping the time of day. BETWEEN
                // includes both bounds.
                string dateString = string.Format(" from BDTGSM where ord_date between '{0}' and  '{1}'", startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"));
                sql = sql + dateString;
                string sql1 = "select " + CreateSqlHelper.GetSelectSql(new W82InOrderDetail());
                // The detail query reuses the same FROM and WHERE as a subquery, so only details
                // of the selected masters are fetched, in one round trip.
                sql1 = sql1 + " from BDTGSD where sheet_no in (select sheet_no" + dateString + ")";
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql, null);
                    // Both result sets are loaded in full on the same connection before any
                    // mapping.
                    DataSet ds1 = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql1, null);
                    if (ds != null && ds.Tables.Count != 0 || ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds1 != null && ds1.Tables.Count != 0 || ds1.Tables[0].Rows.Count > 0)
                        {
                            W82InOrderInfo order;
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                W82InOrderMaster master = new W82InOrderMaster();
                                order = new W82InOrderInfo();
                                master = (W82InOrderMaster)CreateSqlHelper.SetVal(master, row);
                                // A master without sheet_no abandons the whole result and returns
                                // null, not just that order.
                                if (string.IsNullOrEmpty(master.sheet_no))
                                {
                                    return null;
                                }
                                // Details are matched in memory through DataTable.Select, with
                                // sheet_no quoted in the filter expression.
                                DataRow[] details = ds1.Tables[0].Select("sheet_no='" + master.sheet_no + "'");
                                List<W82InOrderDetail> detailList = new List<W82InOrderDetail>();
                                W82InOrderDetail detail;
                                // A master with no matching details gets an empty OrderDetails
                                // array.
                                int i = 0;
                                for (; i< details.Length; i++)
                                {
                                    DataRow dataRow = details[i];
                                    detail = new W82InOrderDetail();
                                    detail = (W82InOrderDetail)CreateSqlHelper.SetVal(detail, dataRow);
                                    // As with masters, a detail missing sheet_no makes the method
                                    // return null.
                                    if (string.IsNullOrEmpty(detail.sheet_no))
                                    {
                                        return null;
                                    }
                                    detailList.Add(detail);
                                }
                                order.OrderDetails = detailList.ToArray();
                                order.OrderMaster = master;
                                list.Add(order);
                            }
                            return list.ToArray();
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取门店进货订单数据异常：" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取门店退货订单
        /// </summary>
        /// <returns></returns>
        public static W82ReturnOrderInfo[] GetReturnOrders(DateTime startDate, DateTime endDate)
        {
            List<W82ReturnOrderInfo> list = new List<W82ReturnOrderInfo>();
            string sql;
            try
            {
                sql = "select " + CreateSqlHelper.GetSelectSql(new W82ReturnOrderMaster());
                if (string.IsNullOrEmpty(sql))
                    return null;
                // Unlike GetInStockOrders, this filters on oper_date and keeps only OrderType 83
                // or 84. The dates are formatted by DateTime's default ToString, so the time of
                // day and the current culture's format end up in the SQL.
                string dateString = string.Format(" from BDTGSM where oper_date between '{0}' and  '{1}' and OrderType in (83,84)", startDate, endDate);
                sql = sql + dateString;
                string sql1 = "select " + CreateSqlHelper.GetSelectSql(new W82ReturnOrderDetail());
                // Details are selected through the same filter as a subquery, limiting them to the
                // returned sheets.
                sql1 = sql1 + " from BDTGSD where sheet_no in (select sheet_no" + dateString + ")";
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql, null);
                    DataSet ds1 = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql1, null);
                    // Any table present leads into mapping, so no matching orders gives an empty
                    // array.
                    if (ds != null && ds.Tables.Count != 0 || ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds1 != null && ds1.Tables.Count != 0 || ds1.Tables[0].Rows.Count > 0)
                        {
                            W82ReturnOrderInfo order;
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                W82ReturnOrderMaster master = new W82ReturnOrderMaster();
                                order = new W82ReturnOrderInfo();
                                master = (W82ReturnOrderMaster)CreateSqlHelper.SetVal(master, row);
                                // An order whose master has no sheet_no makes the whole call
                                // return null.
                                if (string.IsNullOrEmpty(master.sheet_no))
                                {
                                    return null;
                                }
                                // Each master's details are picked from the preloaded detail table
                                // by sheet_no.
                                DataRow[] details = ds1.Tables[0].Select("sheet_no='" + master.sheet_no + "'");
                                List<W82ReturnOrderDetail> detailList = new List<W82ReturnOrderDetail>();
                                W82ReturnOrderDetail detail;
                                int i = 0;
                                for (; i < details.Length; i++)
                                {
                                    DataRow dataRow = details[i];
                                    detail = new W82ReturnOrderDetail();
                                    detail = (W82ReturnOrderDetail)CreateSqlHelper.SetVal(detail, dataRow);
                                    if (string.IsNullOrEmpty(detail.sheet_no))
                                    {
                                        return null;
                                    }
                                    detailList.Add(detail);
                                }
                                // The master and its details are joined into one order object, and
                                // the list keeps the order of the master rows.
                                order.OrderDetails = detailList.ToArray();
                                order.OrderMaster = master;
                                list.Add(order);
                            }
                            return list.ToArray();
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("HLXSPort", "获取分公司退货订单数据异常：" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets msg and returns false. work_date,
        /// oper_date and pay_date must not fall in year 2000 or 1900, which are treated as unset,
        /// and oper_id must not be empty.
        /// </summary>
        private static bool CheckSheetMaster(W82ReturnOrderMaster master, ref string msg)
        {
            DateTime oper_date = master.work_date;
            if (oper_date.ToString("yyyy") == "2000" || oper_date.ToString("yyyy") == "1900")
            {
                msg = "单据业务日期不合法";
                return false;
            }
            oper_date = master.oper_date;
            if ( oper_date.ToString("yyyy") == "2000" || oper_date.ToString("yyyy") == "1900")
            {
                msg = "单据操作日期不合法";
                return false;
            }
            oper_date = master.pay_date;
            if (oper_date.ToString("yyyy") == "2000" || oper_date.ToString("yyyy") == "1900")
            {
                msg = "单据付款日期不合法";
                return false;
            }
            if (string.IsNullOrEmpty(master.oper_id))
            {
                msg = "操作员工号不合法";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only item_no is required. Other detail fields are left to the database to accept or
        /// reject.
        /// </summary>
        private static bool CheckSheetDetail(W82ReturnOrderDetail detail, ref string msg)
        {
            if (string.IsNullOrEmpty(detail.item_no))
            {
                msg = "商品编码不能为空";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires create_date and oper_date to be non-null and not in year 1900 (year 2000 is
        /// accepted here), then requires non-empty item_no, item_subno, class_no and brand_no. The
        /// first failing check sets msg. The argument is cast to W82ItemInfo for each check.
        /// </summary>
        private static bool CheckItem(Object item, ref string msg)
        {
            DateTime? create_date;
            create_date = ((W82ItemInfo)item).create_date;
            if (create_date == null || create_date.Value.ToString("yyyy") == "1900")
            {
                msg = "建立日期不合法";
                return false;
            }
            create_date = ((W82ItemInfo)item).oper_date;
            if (create_date == null || create_date.Value.ToString("yyyy") == "1900")
            {
                msg = "操作日期不合法";
                return false;
            }
            if (string.IsNullOrEmpty(((W82ItemInfo)item).item_no))
            {
                msg = "商品编码不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(((W82ItemInfo)item).item_subno))
            {
                msg = "商品条码不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(((W82ItemInfo)item).class_no))
            {
                msg = "类别不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(((W82ItemInfo)item).brand_no))
            {
                msg = "品牌编码不能为空";
                return false;
            }
            return true;
        }
    }
}
