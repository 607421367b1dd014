/*
 * Static helpers for a data-access layer: they build provider-specific parameters, copy a data
 * reader into a DataTable, format parameters as text for logging and produce random digit strings.
 * They also read TableAttribute and ColumnAttribute metadata from entity types by reflection to
 * get table names, column lists, primary key names and FROM text. GetFromSql and
 * GetUpdateTableName fall back to GetTableName, and GetRandomNum draws from one Random created in
 * the static constructor.
 */
using Globals.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using Tiger.DataAccessEx.Common;

namespace Tiger.DataAccessEx.Tools
{
    public class DbTools
    {
        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="name">名称</param>
        /// <param name="val">值</param>
        /// <returns></returns>
        public static DbParameter CreateDbParameter(DatabaseType _dType, string name, string dbtype, object val)
        {
            // Picks the parameter class from the database type, so callers get a SqlParameter for
            // MSSQL and an SQLiteParameter for SQLITE.
            switch (_dType)
                {
                    case DatabaseType.ORACLE:
                        return null;
                    case DatabaseType.MSSQL:
                        // For MSSQL, any dbtype other than "image" leaves the SQL type to be
                        // inferred from the value.
                        if (dbtype != "image")
                        {
							return new System.Data.SqlClient.SqlParameter(name, val);
                        }
                        else
                        {
                            // An "image" dbtype sets SqlDbType.Image explicitly, with size 0,
                            // nullable, input direction and the parameter name as source column.
                            return new System.Data.SqlClient.SqlParameter(name, SqlDbType.Image, 0, ParameterDirection.Input, true, 0, 0, name, DataRowVersion.Current, val);
                        }
                    case DatabaseType.SQLITE:
                        return new System.Data.SQLite.SQLiteParameter(name, val);
                    default:
                        return null;
                }
            }
        

        /// <summary>
        /// 获取随机数块
        /// </summary>
        /// <returns></returns>
        public static string GetRandomNum(int len)
        {
            if (len > 0)
            {
                StringBuilder sb = new StringBuilder();
                // The first digit comes from 1..9, so the result never starts with zero; e.g. len
                // 3 could give "407" but never "047".
                sb.Append(rnd.Next(1, 10));
                // Adds len - 1 more digits from 0..9, so the string is exactly len characters
                // long.
                for (var i = 0; i < len - 1; i++)
                {
                    sb.Append(rnd.Next(0, 10));
                }
                return sb.ToString();
            }
            else
            {
                // A len of zero or less is rejected rather than returning an empty string.
                throw new Exception("请设置合法的参数");
            }
        }

        /// <summary>
        /// A single shared generator, created once by the static constructor and used by every
        /// GetRandomNum call.
        /// </summary>
        static Random rnd = null;
        static DbTools()
        {
            rnd = new Random();
        }

        public DbTools()
        {
        }

        /// <summary>
        /// DataReader转DataTable
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        internal static DataTable ReaderToTable(DbDataReader reader, object TableName)
        {
            DataTable dt;
            dt = new DataTable();
            try
            {
                for (int j = 0; j < reader.FieldCount; j++)
                {
                    DataColumn dc = new DataColumn();
                    dc.ColumnName = reader.GetName(j);
                    dc.DataType = reader.GetFieldType(j);
                    // When the reader returns two columns with the same name, only the first is
                    // added to the table.
                    if (!dt.Columns.Contains(dc.ColumnName))
                        dt.Columns.Add(dc);
                }
                while (reader.Read())
                {
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < dt.Columns.Count; j++)
                        dr[j] = reader[dt.Columns[j].ColumnName];
                    dt.Rows.Add(dr);
                }
                // An empty name becomes "Table"; TableName is cast to string, so it must be a
                // string.
                if ((string)TableName == "")
                    dt.TableName = "Table";
                else
                    dt.TableName = (string)TableName;
                // Marks every copied row as Unchanged, so the table does not report them as newly
                // added rows.
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Any failure while copying is logged with the declaring type and then rethrown
                // unchanged.
                LogUtils.Error(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType, "数据转换出错", ex);
                throw;
            }
            finally
            {
                // The reader is closed on both success and failure, so the caller cannot read from
                // it after this call.
                reader.Close();
            }
            reader.Close();
            return dt;
        }

        /// <summary>
        /// 将调用者参数转换为数组内容
        /// </summary>
        /// <param name="sqlParams"></param>
        /// <returns></returns>
        internal static List<string> SqlParamsToListstr(object sqlParams)
        {
            List<string> ps = new List<string>();
            if (sqlParams != null)
            {
                // A non-null argument must be an IDbDataParameter array, or the cast throws.
                foreach (IDbDataParameter p in (IDbDataParameter[])sqlParams)
                {
                    string _value = "";
                    // A null parameter value is written as a fixed placeholder text, so the entry
                    // is never missing.
                    if (p.Value == null)
                        _value = "空对象";
                    else
                        _value = p.Value.ToString();
                    // Each entry has the form "name,value", e.g. "@id,5".
                    ps.Add(p.ParameterName + "," + _value);
                }
            }
            return ps;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetFromSql(Type _type, ref bool exitsRelation)
        {
            // An entity type that has a public GetEntityRelation method describes its own source,
            // which is usually a join, instead of a single table.
            MethodInfo method = _type.GetMethod("GetEntityRelation");
            if (method != null)
            {
                exitsRelation = true;
                // Creates the entity through its parameterless constructor so the instance method
                // can be called, then uses the relation's text.
                object o = Activator.CreateInstance(_type);
                return ((EntityRelation)method.Invoke(o, null)).ToString();
            }
            else
            {
                exitsRelation = false;
                // Otherwise the FROM text is the plain table name, which is null if the type has
                // no TableAttribute.
                return GetTableName(_type);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPrimaryColName(Type type)
        {
            // Returns the column name of the first property whose ColumnAttribute has IsPrimary
            // set, and null if there is none.
            foreach (var pi in type.GetProperties())
            {
                var atts = pi.GetCustomAttributes(false);
                foreach (var att in atts)
                {
                    if (att is ColumnAttribute)
                    {
                        if(((ColumnAttribute)att).IsPrimary)
                            return ((ColumnAttribute)att).ColumnName;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取数据库表列名
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] GetAllColName(Type _type, DatabaseType _dtype)
        {
            List<string> cols = new List<string>();
            string tableName = "";
            foreach (PropertyInfo pi in _type.GetProperties())
            {
                object[] attrs = pi.GetCustomAttributes(false);
                foreach (var attr in attrs)
                {
                    if (attr as ColumnAttribute != null)
                    {
                        var strCol = ((ColumnAttribute)attr).OnlyLocal;
                        // Columns marked OnlyLocal are included only when the database is SQLITE.
                        if (strCol && _dtype != DatabaseType.SQLITE)
                            continue;
                        string name = ((ColumnAttribute)attr).ColumnName;
                        string tabName = ((ColumnAttribute)attr).TableName;
                        // A column whose attribute names a table is qualified with it, e.g. table
                        // "t" and column "id" give "t.id"; otherwise the bare column name is used.
                        if (!string.IsNullOrEmpty(tabName))
                        {
                            if (tabName == "")
                            {
                                //列使用实体自身的表名
                                if (tableName == "")
                                    tableName = GetTableName(_type);
                                tabName = tableName;
                            }
                            name = tabName + "." + name;
                        }
                        cols.Add(name);
                    }
                }
            }
            return cols.ToArray();
        }

		/// <summary>
		/// 获取表名
		/// </summary>
		/// <param name="type">类型</param>
		/// <returns></returns>
		public static string GetTableName(Type type)
        {
            // Returns the name from the first TableAttribute found on the type, or null if there
            // is none.
            object[] attrs = type.GetCustomAttributes(false);
            foreach (var attr in attrs)
            {
                if (attr is TableAttribute)
                {
                    return ((TableAttribute)attr).TableName;
                }
            }
            return null;
        }

        public static string GetUpdateTableName(Type type)
        {
            string tableName = null;
            object[] attrs = type.GetCustomAttributes(false);
            foreach (var attr in attrs)
            {
                if (attr is TableAttribute)
                {
                    // Only the first TableAttribute is checked for an update table name.
                    tableName = ((TableAttribute)attr).UpdateTableName;
                    break;
                }
            }
            // An update table name that is null or empty falls back to the ordinary table name.
            if (string.IsNullOrEmpty(tableName))
                tableName = GetTableName(type);
            return tableName;
        }
	}
}
