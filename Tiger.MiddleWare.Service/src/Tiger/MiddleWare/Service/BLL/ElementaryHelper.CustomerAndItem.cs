/*
 * Serves customer and item records from the database through static methods on a shared partial
 * helper class, and every method reports its outcome in a W82RetMsg through State and Msg. The two
 * read methods run a full query or an end-date query, build one model per row, serialize the list
 * into the out byte array and can compress it. The delete methods remove one record by its number.
 * The update methods build UPDATE text from a caller-chosen list of property names and read each
 * value from a model object by reflection. Database errors are caught and returned as State false
 * with a message, and the customer and item halves follow the same steps with different queries
 * and message keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.MiddleWare.Models;
using System.Data;
using System.Data.SqlClient;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using ZaldeRix;
using System.IO.Compression;
using System.Reflection;

namespace Tiger.MiddleWare.Service.BLL
{
    partial class ElementaryHelper
    {
        /// <summary>
        /// 獲取客戶信息
        /// </summary>
        public static W82RetMsg TYGetAllCustInfo(out byte[] data, bool isCompress, object endDate)
        {
            W82RetMsg result = new W82RetMsg();
            List<W82CustInfo> list = new List<W82CustInfo>();

            try
            {
                // The connection is disposed at the end of this block, so the rows are read into
                // the in-memory list here, and serialization runs only after the block.
                using (IDbConnection connection = GlobalHelper._Global.GetConnection())
                {
                    connection.OpenIfClosed();
                    SqlParameter param = null;
                    string sql = Keys.Query.SQL_QRY_CUSTINFO_ALL;
                    IDataReader reader = null;
                    // A null endDate, or one whose text is empty, selects the unfiltered query
                    // with no parameters. Any other value is passed unchanged as the end-date
                    // parameter, so its type and format are left to the query and the provider.
                    if (endDate != null && endDate.ToString() != "")
                    {
                        sql = Keys.Query.SQL_QRY_CUSTINFO_BY_ENDDATE;
                        param = new SqlParameter(Keys.Sql.P_ENDDATE, endDate);
                        reader = GlobalHelper._Global.ExecuteReader(connection, sql, new SqlParameter[] { param });
                    }                    
                    else
                    {
                        reader = GlobalHelper._Global.ExecuteReader(connection, sql, null);
                    }

                    // Models are added in reader order, one per row. An empty result gives an
                    // empty list, which is still serialized and returned with State true.
                    while (reader.Read())
                    {
                        W82CustInfo tmp = BaseHelper.GetModel<W82CustInfo>(reader);
                        list.Add(tmp);
                    }

                    DBHelper.CloseDataReader(reader);
                }

                // When isCompress is set, the serialized bytes are compressed afterwards, so the
                // caller must decompress them before deserializing.
                if (isCompress)
                {
                    data = SysHelper.Compress(DataHelper.SerializeObject(list), CompressionMode.Compress);
                }
                else
                {
                    data = DataHelper.SerializeObject(list);
                }

                // Msg is left unset on success, so callers test State rather than Msg.
                result.State = true;
                return result;
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path, so any exception yields null
                // data together with the no-customer message.
                data = null;
                result.Msg = Keys.ReturnMsg.MSG_NOCUSTOMERINFO;
                result.State = false;
                return result;
            }
        }


        /// <summary>
        /// 刪除指定的客戶
        /// </summary>
        /// <param name="custNo">客戶编号</param>
        public static W82RetMsg TYDeleteCustInfo(object custNo)
        {
            W82RetMsg result = new W82RetMsg();
            // A null or empty number returns State false before any database call.
            if (custNo == null || custNo.ToString() == "")
            {
                result.State = false;
                result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFOCUSTNOISEMPTY;
                return result;
            }

            try
            {
                // The number is sent as a string through a parameter named "@" plus the key column
                // name, the same name that is appended to the query text. The affected row count
                // is ignored, so deleting an unknown number still returns State true.
                GlobalHelper._Global.ExecuteNonQuery(Keys.Query.SQL_DELETE_CUSTINFO_BY_CUSTNO + "@" + Keys.Ret.RET_FCUSTNO,
                    new SqlParameter[] { new SqlParameter("@" + Keys.Ret.RET_FCUSTNO, custNo.ToString()) });
                result.State = true;
                result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFOBEDELETED;
                return result;
            }
            catch (Exception ex)
            {
                // Unlike the item delete, this message does not include the exception text.
                result.State = false;
                result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFODELETEERROR;
                return result;
            }
        }

        public static W82RetMsg TYUpdateCustInfo(object custNo, object editColumns, W82CustInfo newSupInfo)
        {
            W82RetMsg result = new W82RetMsg();

            // The cast runs before validation, so editColumns must be a string array or null. A
            // null passes the cast and is then rejected below.
            string[] columns = (string[])editColumns;
            string sql = Keys.Query.SQL_UPDATE_CUSTINFO_BY_CUSTNO;
            object propertyValue;
            PropertyInfo property;
            List<SqlParameter> paraList;

            // A missing number or an empty column list returns State false before any SQL is
            // built.
            if (custNo == null || custNo.ToString() == "" || editColumns == null || Enumerable.Count((IEnumerable<string>)editColumns) == 0)
            {
                result.State = false;
                result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFOUPDATEPARAMISEMPTY;
                return result;
            }

            // Properties are looked up on the runtime type of the model, and GetProperty matches
            // the names exactly, including case.
            Type type = newSupInfo.GetType();
            paraList = new List<SqlParameter>();

            for (int i = 0; i < columns.Length; i++)
            {
                string propertyName = columns[i];
                property = type.GetProperty(propertyName);
                if (property == null)
                {
                    result.State = false;
                    result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFOUPDATEPARAMISEMPTY;
                    return result;
                }

                // Each listed name is inserted into the SQL text as both column and parameter
                // name, so every entry must match a property of the model and a column of the
                // table. A name with no matching property returns State false before any SQL runs.
                sql = sql + "," + propertyName + "=" + "@" + propertyName;

                propertyValue = property.GetValue(newSupInfo, null);
                // A bool property is converted through its text form and sent as VALUE_TRUE or
                // VALUE_FALSE rather than as a bool. For example, true gives "True", which
                // Convert.ToBoolean reads back as true, so VALUE_TRUE is sent.
                if (property.PropertyType == typeof(bool))
                {
                    paraList.Add(
                        new SqlParameter(Keys.Sql.PARA_EQ + propertyName,
                        Convert.ToBoolean(propertyValue.ToString()) ? Keys.Sql.VALUE_TRUE : Keys.Sql.VALUE_FALSE));
                }
                else
                {
                    // Every other value is sent as its string form, so an int 5 is sent as "5". A
                    // null becomes an empty string, not a database null.
                    paraList.Add(
                        new SqlParameter(Keys.Sql.PARA_EQ + propertyName,
                        propertyValue == null ? "" : propertyValue.ToString()));
                }
            }

            // The key condition follows all assignments. For columns {"Name","Phone"} the text is
            // the base query, then ",Name=@Name,Phone=@Phone", then CONDITION_BECAUSE and the key
            // column compared with its parameter. The key parameter is added last with custNo
            // unchanged, not turned into a string as in the delete.
            sql = sql + Keys.Sql.CONDITION_BECAUSE + Keys.Ret.RET_FCUSTNO + "=@" + Keys.Ret.RET_FCUSTNO;
            paraList.Add(new SqlParameter(Keys.Sql.P_FCUSTNO, custNo));

            // Only the statement execution is inside the try. A reflection or conversion error in
            // the loop above reaches the caller instead of becoming State false.
            try
            {
                GlobalHelper._Global.ExecuteNonQuery(sql, paraList.ToArray());
                result.State = true;
                result.Msg = Keys.ReturnMsg.MSG_CUSTOMERINFOUPDATESUCCESS;
            }
            catch (Exception ex)
            {
                result.State = false;
                // The full exception text is appended to the message for the caller.
                result.Msg = string.Concat(Keys.ReturnMsg.MSG_CUSTOMERINFOUPDATEERROR, ex.ToString());
            }

            return result;
        }

        #region item

        /// <summary>
        /// 獲取物料信息
        /// </summary>
        public static W82RetMsg TYGetAllItemInfo(out byte[] data, bool isCompress, object endDate)
        {
            // This method follows the customer read step for step, using the item queries and
            // W82ItemInfo models. The end-date rule and the compression choice behave the same
            // way.
            W82RetMsg result = new W82RetMsg();
            List<W82ItemInfo> list = new List<W82ItemInfo>();

            try
            {
                using (IDbConnection connection = GlobalHelper._Global.GetConnection())
                {
                    connection.OpenIfClosed();
                    SqlParameter param = null;
                    string sql = Keys.Query.SQL_QRY_ITEMINFO_ALL;
                    IDataReader reader = null;
                    if (endDate != null && endDate.ToString() != "")
                    {
                        sql = Keys.Query.SQL_QRY_ITEMINFO_BY_ENDDATE;
                        param = new SqlParameter(Keys.Sql.P_ENDDATE, endDate);
                        reader = GlobalHelper._Global.ExecuteReader(connection, sql, new SqlParameter[] { param });
                    }
                    else
                    {
                        reader = GlobalHelper._Global.ExecuteReader(connection, sql, null);
                    }

                    while (reader.Read())
                    {
                        W82ItemInfo tmp = BaseHelper.GetModel<W82ItemInfo>(reader);
                        list.Add(tmp);
                    }

                    DBHelper.CloseDataReader(reader);
                }

                if (isCompress)
                {
                    data = SysHelper.Compress(DataHelper.SerializeObject(list), CompressionMode.Compress);
                }
                else
                {
                    data = DataHelper.SerializeObject(list);
                }

                result.State = true;
                return result;
            }
            catch (Exception ex)
            {
                // On any exception the out data is null and Msg carries the no-item message.
                data = null;
                result.Msg = Keys.ReturnMsg.MSG_NOITEMINFO;
                result.State = false;
                return result;
            }
        }

        /// <summary>
        /// 刪除指定的物料
        /// </summary>
        /// <param name="itemNo">物料编号</param>
        public static W82RetMsg TYDeleteItemInfo(object itemNo)
        {
            W82RetMsg result = new W82RetMsg();
            // A null or empty item number returns State false before any database work.
            if (itemNo == null || itemNo.ToString() == "")
            {
                result.State = false;
                result.Msg = Keys.ReturnMsg.MSG_ITEMINFOITEMNOISEMPTY;
                return result;
            }

            try
            {
                // The parameter is named the same way as in the customer delete, using the item
                // key column. A result of true does not depend on whether a row matched.
                GlobalHelper._Global.ExecuteNonQuery(Keys.Query.SQL_DELETE_ITEMINFO_BY_ITEMNO + "@" + Keys.Ret.RET_FITEMNO,
                    new SqlParameter[] { new SqlParameter("@" + Keys.Ret.RET_FITEMNO, itemNo.ToString()) });
                result.State = true;
                result.Msg = Keys.ReturnMsg.MSG_ITEMINFOBEDELETED;
                return result;
            }
            catch (Exception ex)
            {
                result.State = false;
                // Here the exception text is appended to the error message.
                result.Msg = Keys.ReturnMsg.MSG_ITEMINFODELETEERROR + ex.ToString();
                return result;
            }
        }

        public static W82RetMsg TYUpdateItemInfo(object itemNo, object editColumns, object newItemInfo)
        {
            W82RetMsg result = new W82RetMsg();

            // As with customers, editColumns must be a string array or null. newItemInfo is typed
            // as object, so any model whose runtime type has the named properties is accepted.
            string[] columns = (string[])editColumns;
            string sql = Keys.Query.SQL_UPDATE_ITEMINFO_BY_ITEMNO;
            object propertyValue;
            PropertyInfo property;
            List<SqlParameter> paraList;

            if (itemNo == null || itemNo.ToString() == "" || editColumns == null || Enumerable.Count((IEnumerable<string>)editColumns) == 0)
            {
                result.State = false;
                result.Msg = Keys.ReturnMsg.MSG_ITEMINFOUPDATEPARAMISEMPTY;
                return result;
            }


            Type type = newItemInfo.GetType();
            paraList = new List<SqlParameter>();

            for (int i = 0; i < columns.Length; i++)
            {
                string propertyName = columns[i];
                property = type.GetProperty(propertyName);
                if (property == null)
                {
                    result.State = false;
                    result.Msg = Keys.ReturnMsg.MSG_ITEMINFOUPDATEPARAMISEMPTY;
                    return result;
                }

                // Each name becomes both the column and the parameter in the SQL text, so every
                // entry must be a property of the model and a column of the item table. An unknown
                // name returns State false before any SQL runs.
                sql = sql + "," + propertyName + "=" + "@" + propertyName;

                propertyValue = property.GetValue(newItemInfo, null);
                // Bool and null handling match the customer update: bools are sent as VALUE_TRUE
                // or VALUE_FALSE, and nulls as an empty string.
                if (property.PropertyType == typeof(bool))
                {
                    paraList.Add(
                        new SqlParameter(Keys.Sql.PARA_EQ + propertyName,
                        Convert.ToBoolean(propertyValue.ToString()) ? Keys.Sql.VALUE_TRUE : Keys.Sql.VALUE_FALSE));
                }
                else
                {
                    paraList.Add(
                        new SqlParameter(Keys.Sql.PARA_EQ + propertyName,
                        propertyValue == null ? "" : propertyValue.ToString()));
                }
            }

            // The key condition and the itemNo parameter go last, after the per-column
            // assignments.
            sql = sql + Keys.Sql.CONDITION_BECAUSE + Keys.Ret.RET_FITEMNO + "=@" + Keys.Ret.RET_FITEMNO;
            paraList.Add(new SqlParameter(Keys.Sql.P_FITEMNO, itemNo));

            try
            {
                // As in the customer update, only this call is guarded, so errors in the
                // reflection loop reach the caller.
                GlobalHelper._Global.ExecuteNonQuery(sql, paraList.ToArray());
                result.State = true;
                result.Msg = Keys.ReturnMsg.MSG_ITEMINFOUPDATESUCCESS;
            }
            catch (Exception ex)
            {
                result.State = false;
                result.Msg = string.Concat(Keys.ReturnMsg.MSG_ITEMINFOUPDATEERROR, ex.ToString());
            }

            return result;
        }

        #endregion
    }
}
