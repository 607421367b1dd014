/*
 * Turns ADO.NET query results into byte blocks, either GZip-compressed UTF-8 JSON of an object or
 * list, or a table encoded by TigerConver when the target is byte[]. Reader2Object picks the
 * route. Byte[] and generic targets are buffered by ReaderToTable and passed to Table2List. Any
 * other type gets the first row mapped by reflection onto a new instance. Columns are matched
 * case-insensitively, by property name or by the ColumnAttribute name. On the normal paths the
 * reader is closed once it has been consumed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using Globals;
using Globals.Attributes;
using Newtonsoft.Json;

namespace Tiger.DataAccessEx.Tools
{
    public class DataConvert
    {
        #region 实体->对象集转换

        /// <summary>
        /// DbDataReader数据读取器转换为对象或对象集，列名按属性名或列特性匹配
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static byte[] Reader2Object(DbDataReader reader, Type _type)
        {
         
            // Any generic type takes this route, not only lists, and Table2List later maps the
            // table onto its first generic argument.
            if (_type == typeof(byte[]) || _type.IsGenericType)//当反射目标为二进制数组或泛型集合时,表示转换为二进制对象集
            {
                DataTable dt = ReaderToTable(reader, "Table1");
                return Table2List(dt, _type);
            }
            // Only the first row is mapped; an empty result closes the reader and yields null
            // instead of a compressed block.
            if (!reader.Read())
            {
                reader.Close();
                return null;
            }
            Object obj = Activator.CreateInstance(_type);
            string strCol;

            foreach (PropertyInfo info in _type.GetProperties())
            {
                ColumnAttribute colAttr = GetColumnAttribute(info);
                
                strCol = info.Name;
                // The attribute name wins over the property name, so a property named UserName
                // with column "user_name" looks up "user_name".
                if (colAttr != null) strCol = colAttr.ColumnName;
               
                // ReaderHasCol rewrites strCol to the reader's exact spelling, so the indexer
                // lookups below use the real column name.
                if (info.CanWrite && ReaderHasCol(reader, ref strCol))
                {
                    // DBNull columns are skipped, leaving the property at the default that the
                    // type's constructor gives it.
                    if (reader[strCol] == DBNull.Value) continue;
                    try
                    {
                        // Int32 and Int64 values go through Convert because PropertyInfo.SetValue
                        // throws when the boxed value's type differs, for example a decimal column
                        // assigned to an int property.
                        if (info.PropertyType.Name == "Int32")
                        {
                            info.SetValue(obj, Convert.ToInt32(reader[strCol]), null);
                        }
                        else if (info.PropertyType.Name == "Int64")
                        {
                            info.SetValue(obj, Convert.ToInt64(reader[strCol]), null);
                        }
                        else
                        {
                            // Other types are assigned as-is, so the column's runtime type must be
                            // assignable to the property type.
                            info.SetValue(obj, reader[strCol], null);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

            }
            reader.Close();
            return Object2Byte(obj);
        }
        /// <summary>
        /// Table转DataBlock
        /// </summary>
        /// <param name="dt">DataTable类型数据表-其数据归属当前类进行处理</param>
        /// <param name="_type">要转换的目标对象集类型</param>
        /// <returns></returns>
        public static byte[] Table2List(DataTable dt, Type _type)
        {
            if (_type == typeof(byte[]))
            {
                // For byte[] targets the table goes to TigerConver unchanged, before the empty
                // check, so even a table with no rows is encoded.
                return TigerConver.TableToByte(dt);
            }
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            // Renames columns to property names so that the JSON keys Json.NET writes for each row
            // match what the target type expects.
            CorrectList(dt, _type);
            string json = JsonConvert.SerializeObject(dt);
            if (!_type.IsGenericType)
            {
                // For a non-generic target the first and last characters are dropped, removing the
                // outer array brackets that Json.NET writes around the rows.
                json = json.Substring(1, json.Length - 1);
                json = json.Substring(0, json.Length - 1);
            }
            return ZipHelper.GZipCompression(Encoding.UTF8.GetBytes(json), CompressionMode.Compress);
        }

        /// <summary>
        /// 对象转DataBlock
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static byte[] Object2Byte(Object o)
        {
            return ZipHelper.GZipCompression( Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o)), CompressionMode.Compress);
        }

        /// <summary>
        /// json转对象
        /// </summary>
        /// <param name="json"></param>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static object Json2Object(string json, Type _type)
        {
            return JsonConvert.DeserializeObject(json, _type);
        }

        /// <summary>
        /// 判断读取器是否有指定字段
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private static bool ReaderHasCol(object reader, ref string colName)
        {
            var reader1 = (DbDataReader)reader;
            for (int i = 0; i < reader1.FieldCount; i++)
                if (reader1.GetName(i).Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    colName = reader1.GetName(i);
                    return true;
                }
            return false;
        }
        /// <summary>
        /// 判断列是否存在
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private static bool TableHasCol(object dt, ref string colName)
        {
            foreach (DataColumn dc in ((DataTable) dt).Columns)
                if (dc.ColumnName.Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    colName = dc.ColumnName;
                    return true;
                }
            return false;
        }
        /// <summary>
        /// 修正转换列表-保证数据库实体类属性排列不同时也能正确转换
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="_type"></param>
        private static void CorrectList(object dt, Type _type)
        {
            if (_type.IsGenericType)
            {
                // For List<T> and similar types, the element type T holds the properties to map.
                _type = _type.GetGenericArguments()[0];
            }
            //记录主键
            Dictionary<string, string> list = new Dictionary<string, string>();
            DataColumn[] keys = new DataColumn[0];
            int i = 0;
            string colName;
            foreach (PropertyInfo info in _type.GetProperties())
            {
                ColumnAttribute colAttr = GetColumnAttribute(info);
                // Properties without a ColumnAttribute are left alone, since their names already
                // match by default.
                if (colAttr == null) continue;

                colName = colAttr.ColumnName;
                // A column is queued for renaming only when the attribute name differs from the
                // property name by more than case and the table actually has that column. Example:
                // Id with [Column "ID"] is skipped, while UserName with [Column "user_name"] maps
                // to the table's USER_NAME.
                if (info.CanWrite && colName.ToLower() != info.Name.ToLower() && TableHasCol(dt, ref colName))
                {
                    // Dictionary.Add throws if the type exposes two properties with the same name.
                    list.Add(info.Name, colName);
                }
                if (colAttr.IsPrimary && TableHasCol(dt, ref colName))
                {
                    Array.Resize(ref keys, i + 1);
                    keys[i] = ((DataTable)dt).Columns[colName];
                    i++;
                }
            }
            // If nothing needs renaming, the table is left untouched.
            if (list.Count == 0)
            {

                return;
            }
            //处理名异常处理
            foreach (var keyValuePair in list)
            {
                ((DataTable)dt).Columns[keyValuePair.Value].ColumnName = keyValuePair.Key;
            }
        }
        /// <summary>
        /// 获取列特性,可以根据此特性获取特性参数
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        private static ColumnAttribute GetColumnAttribute(object pi)
        {
            // Only attributes declared directly on the member are checked, because inherit is
            // false, and the first ColumnAttribute found is returned.
            foreach (object obj in ((MemberInfo)pi).GetCustomAttributes(false))
            {
                if (obj is ColumnAttribute)
                {
                    return (ColumnAttribute)obj;
                }
            }
            return null;
        }

        #region 私有Helper
        /// <summary>
        /// 从消息reader转换为System.Datatable
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static DataTable ReaderToTable(object reader, object TableName)
        {
            DataTable dt = new DataTable();
            try
            {
                for (int i = 0; i <= ((DbDataReader) reader).FieldCount - 1; i++)
                {
                    DataColumn dc = new DataColumn();
                    dc.ColumnName = ((DbDataReader) reader).GetName(i);
                    dc.DataType = ((DbDataReader) reader).GetFieldType(i);
                    // Duplicate column names in the result keep only the first column added; the
                    // later ones are dropped.
                    if (!dt.Columns.Contains(dc.ColumnName))
                        dt.Columns.Add(dc);
                }
                while (((DbDataReader) reader).Read())
                {
                    DataRow dr = dt.NewRow();
                    for (int i = 0; i <= dt.Columns.Count - 1; i++)
                        dr[dt.Columns[i].ColumnName] = ((DbDataReader) reader)[dt.Columns[i].ColumnName];
                    dt.Rows.Add(dr);
                }
                // An empty name falls back to "Table1".
                if ((string) TableName == "")
                    dt.TableName = "Table1";
                else
                    dt.TableName = (String) TableName;
                // AcceptChanges marks every row as unchanged, so the table is returned with no
                // pending changes.
                dt.AcceptChanges();
            }
            catch
            {
                throw;
            }
            finally
            {
                ((DbDataReader) reader).Close();
            }
            return dt;
        }

        #endregion
        #endregion
    }
}
