/*
 * Maps between data rows and entity objects by reflection, and builds SQL text with parameter
 * lists from entity objects. SetVal and SetValByRecord fill an existing object's string, boolean,
 * decimal and DateTime properties from columns named like those properties. On any exception they
 * log to the database and return null. GetInsertSql and GetSelectSql turn an object's public
 * properties into column and parameter fragments, while GetAttributeSql builds whole insert,
 * update or select statements from AttributeInfo marks on the type and its members. Parameter
 * lists are passed by ref and only appended to, so the caller owns them and must pair them with
 * the returned text.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
 
namespace Tiger.MiddleWare.Service.BLL
{
  /// <summary>
  /// Holds only static helpers and no state, so its methods can be called in any order.
  /// </summary>
  internal class CreateSqlHelper
    {
        /// <summary>
        /// 此方法用于将实体类数据转换到对应的类中
        /// </summary>
        /// <param name="obj">类</param>
        /// <param name="dr">每行数据</param>
        public static Object SetVal(Object obj, DataRow dr)
        {
            try
            {
                PropertyInfo[] properties = obj.GetType().GetProperties();
                // Only properties typed exactly string, bool, decimal or DateTime are filled;
                // others, including nullable forms such as int? or decimal?, keep their value.
                // Each filled property needs a column of the same name in the row, or the indexer
                // throws and the call returns null.
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo p = properties[i];
                    if (p.PropertyType == typeof(System.String))
                    {
                        // A DBNull column becomes "" here, since its ToString is empty.
                        p.SetValue(obj, dr[p.Name].ToString().Trim(), null);
                    }
                    else if (p.PropertyType == typeof(System.Boolean))
                    {
                        // Any text other than "0", "False" or an empty DBNull reads as true.
                        String boolText = dr[p.Name].ToString().Trim();
                        p.SetValue(obj, boolText != "0" && boolText != "" && !boolText.Equals("false", StringComparison.OrdinalIgnoreCase), null);
                    }
                    else if (p.PropertyType == typeof(System.Decimal))
                    {
                        // An empty column is read as 0, so DBNull gives 0m; any other text must
                        // parse as a decimal under the current culture.
                        p.SetValue(obj, decimal.Parse(String.IsNullOrEmpty(dr[p.Name].ToString()) ? "0" : dr[p.Name].ToString()), null);
                    }
                    else if (p.PropertyType == typeof(System.DateTime))
                    {
                        // DateTime.Parse has no empty case, so a DBNull or empty date throws and
                        // the catch below returns null for the whole object.
                        p.SetValue(obj, DateTime.Parse(dr[p.Name].ToString()), null);
                    }
                }
                return obj;
            }
            catch(Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("方法SetVal错误", "错误内容：" + ex.ToString());
                // Callers get null rather than the object, though properties set before the
                // failure stay changed on the passed instance.
                return null;
            }
        }

        /// <summary>
        /// 此方法用于将实体类数据转换到对应的类中
        /// </summary>
        /// <param name="obj">类</param>
        /// <param name="idr">每行数据</param>
        public static Object SetValByRecord(Object obj, IDataRecord idr)
        {
            try
            {
                PropertyInfo[] properties = obj.GetType().GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo p = properties[i];
                    if (p.PropertyType == typeof(System.String))
                    {
                        // Unlike SetVal, DBNull columns are skipped, so the property keeps the
                        // value the object already had; a null string stays null rather than
                        // becoming "".
                        if (!(idr[p.Name] is DBNull))
                        {
                            p.SetValue(obj, idr[p.Name].ToString().Trim(), null);
                        }
                    }
                    else if (p.PropertyType == typeof(System.Boolean))
                    {
                        if (!(idr[p.Name] is DBNull))
                        {
                            String boolText = idr[p.Name].ToString().Trim();
                            p.SetValue(obj, boolText != "0" && boolText != "" && !boolText.Equals("false", StringComparison.OrdinalIgnoreCase), null);
                        }
                    }
                    else if (p.PropertyType == typeof(System.Decimal))
                    {
                        if (!(idr[p.Name] is DBNull))
                        {
                            // The empty-text check only matters for a non-null value whose text is
                            // empty, since DBNull is already skipped.
                            p.SetValue(obj, decimal.Parse(String.IsNullOrEmpty(idr[p.Name].ToString()) ? "0" : idr[p.Name].ToString()), null);
                        }
                    }
                    else if (p.PropertyType == typeof(System.DateTime))
                    {
                        if (!(idr[p.Name] is DBNull))
                        {
                            p.SetValue(obj, DateTime.Parse(idr[p.Name].ToString()), null);
                        }
                    }
                }
                return obj;
            }
            catch (Exception ex)
            {
                // Logged under the same label as SetVal.
                GlobalHelper._Global.WriterErrorLogToDataBase("方法SetVal错误", "错误内容：" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 此方法用于将实体类数据转换到Insert的SQL语句
        /// </summary>
        /// <param name="obj">类</param>
        /// <param name="sqlParameters">Sql参数列表</param>
        public static String GetInsertSql(Object obj, ref List<SqlParameter> sqlParameters)
        {
            String sql = "";//sql指令存储区

            PropertyInfo[] properties = obj.GetType().GetProperties();//取得对象中的属性集
            PropertyInfo p;
            PropertyInfo p1;
            Object value;

            // Both loops walk the same properties array, so column names and parameter names come
            // out in the same order.
            for (int i = 0; i < properties.Length; i++)
            {
                p = properties[i];
                sql += p.Name.Trim() + ",";
            }

            // Example: properties Id (int) and Flag (bool) end up as "Id,Flag) values(@Id,@Flag)";
            // the text starts at the first column, so the caller puts the insert head and opening
            // parenthesis before it.
            sql = sql.Substring(0, sql.Length - 1) + ") values(";

            for (int i = 0; i < properties.Length; i++)
            {
                p1 = properties[i];
                sql += "@" + p1.Name.Trim() + ",";
                value = p1.GetValue(obj, null);

                // The bool's ToString gives "True" or "False", which bool.Parse reads back before
                // it is turned into "1" or "0".
                if (p1.PropertyType == typeof(System.Boolean))
                {
                    // Booleans are sent as the strings "1" and "0". The other types go as their
                    // own values, with null sent as "" (as database null for a nullable type).
                    sqlParameters.Add(new SqlParameter("@" + p1.Name.Trim(), bool.Parse(value.ToString()) ? "1" : "0"));
                }
                else
                {
                    // A null int? becomes DBNull, while a null string becomes "", so string
                    // columns never receive database null from here.
                    sqlParameters.Add(new SqlParameter("@" + p1.Name.Trim(), value == null ? (Nullable.GetUnderlyingType(p1.PropertyType) != null ? DBNull.Value : "") : value));
                }
            }

            sql = sql.Substring(0, sql.Length - 1) + ")";
            return sql;
        }

        /// <summary>
        /// 此方法用于将实体类数据转换到select的SQL语句
        /// </summary>
        /// <param name="obj">类</param>
        public static String GetSelectSql(Object obj)
        {
            String sql = "";//sql指令存储区

            PropertyInfo[] properties = obj.GetType().GetProperties();//取得对象中的属性集
            PropertyInfo p;

            for (int i = 0; i < properties.Length; i++)
            {
                p = properties[i];
                sql += p.Name.Trim() + ",";
            }
            // Replaces the last comma with a space, e.g. "Id,Name ", so the caller can append the
            // from part directly.
            sql = sql.Substring(0, sql.Length - 1) + " ";
            return sql;
        }

        /// <summary>
        /// 此方法用于反射实体类返回属性附加数据信息
        /// </summary>
        /// <param name="objValue">需要反射的对象</param>
        /// <param name="sql">sql指令码</param>
        /// <param name="pars">sql参数列表</param>
        public static String GetAttributeSql(Object objValue, SqlType sql, ref List<SqlParameter> pars)
        {
            String tableName = "";//表名
            String filds = "(";//字段集合
            String filds2 = "(";//参数集合
            Type type = objValue.GetType();

            // When several AttributeInfo marks sit on the type, the last one read sets the table
            // name; with none, the name stays "".
            Object[] attribute = type.GetCustomAttributes(typeof(AttributeInfo), false);
            for (int i = 0; i < attribute.Length; i++)
            {
                tableName = ((AttributeInfo)attribute[i]).ColumnsName;
            }

            // Fields, properties and methods, public or not, static or instance, are all checked,
            // but only members carrying AttributeInfo add anything.
            MemberInfo[] memebers = type.GetMembers(System.Reflection.BindingFlags.Public |       //取得对象的所有成员
                                                   System.Reflection.BindingFlags.NonPublic |
                                                   System.Reflection.BindingFlags.Static |
                                                   System.Reflection.BindingFlags.Instance);
            AttributeInfo attributeInfo;
            MemberInfo member;
            for (int i = 0; i < memebers.Length; i++)
            {
                member = memebers[i];
                attribute = member.GetCustomAttributes(typeof(AttributeInfo), false);
                for (int z = 0; z < attribute.Length; z++)
                {
                    attributeInfo = (AttributeInfo)attribute[z];
                    switch (sql)
                    {
                        case SqlType.Create:
                            {
                                break;
                            }
                        case SqlType.Insert:
                            {
                                if (attributeInfo.IsInsert)
                                {
                                    filds += attributeInfo.ColumnsName + ",";
                                    filds2 += "@" + attributeInfo.ColumnsName + ",";
                                    // A non-empty DefaultValue is sent in place of the member's
                                    // own value.
                                    if (String.IsNullOrEmpty(attributeInfo.DefaultValue))
                                    {
                                        // The value is read from the public instance property with
                                        // the member's name, and null is sent as "". The marked
                                        // member must be such a property, or First throws.
                                        pars.Add(new SqlParameter("@" + attributeInfo.ColumnsName,
                                            objValue.GetType().GetProperties().Where(p => p.Name == member.Name).First().GetValue(objValue, null) != null
                                                ? objValue.GetType().GetProperties().Where(p => p.Name == member.Name).First().GetValue(objValue, null)
                                                : ""));
                                    }
                                    else
                                    {
                                        pars.Add(new SqlParameter("@" + attributeInfo.ColumnsName, attributeInfo.DefaultValue));
                                    }
                                }
                                break;
                            }
                        case SqlType.Update:
                            {
                                if (attributeInfo.IsUpdate)
                                {
                                    // Example: updatable columns A and B build "(A=@A,B=@B," here,
                                    // which is later trimmed to "A=@A,B=@B".
                                    filds += attributeInfo.ColumnsName + "=" + "@" + attributeInfo.ColumnsName + ",";
                                    if (String.IsNullOrEmpty(attributeInfo.DefaultValue))
                                    {
                                        pars.Add(new SqlParameter("@" + attributeInfo.ColumnsName,
                                            objValue.GetType().GetProperties().Where(p => p.Name == member.Name).First().GetValue(objValue, null) != null
                                                ? objValue.GetType().GetProperties().Where(p => p.Name == member.Name).First().GetValue(objValue, null)
                                                : ""));
                                    }
                                    else
                                    {
                                        pars.Add(new SqlParameter("@" + attributeInfo.ColumnsName, attributeInfo.DefaultValue));
                                    }
                                }
                                break;
                            }
                        case SqlType.Delete:
                            {
                                break;
                            }
                        case SqlType.Select:
                            {
                                if (attributeInfo.IsSelect)
                                {
                                    filds += attributeInfo.ColumnsName + ",";
                                }
                                break;
                            }
                    }
                }
            }
            // Only a non-empty list has a trailing comma, which is swapped for the closing
            // parenthesis.
            if (filds != "(")
            {
                filds = filds.Substring(0, filds.Length - 1) + ")";
            }
            if (filds2 != "(")
            {
                filds2 = filds2.Substring(0, filds2.Length - 1) + ")";
            }
            if (sql == SqlType.Insert)
            {
                // Example: table T with insert columns A and B gives "insert into T (A,B)
                // values(@A,@B)".
                return "insert into " + tableName + " " + filds + " values" + filds2;
            }
            else if (sql == SqlType.Update)
            {
                // The Substring drops the surrounding parentheses. The statement ends after the
                // set list, so any where clause is added by the caller.
                return "update " + tableName + " set " + filds.Substring(1, filds.Length - 2);
            }
            else if (sql == SqlType.Select)
            {
                // Example: select columns A and B of table T give "select A,B from T".
                return "select " + filds.Substring(1, filds.Length - 2) + " from " + tableName;
            }
            else
            {
                // Create and Delete build no text and add no parameters.
                return "";
            }
        }

        /// <summary>
        /// 单据编号: the next number of the sheet type from the database function f_sheet_no
        /// (the call the mobile-app service makes for its sheet numbers); "" when it gives none.
        /// </summary>
        public static string GetSheetNo(string sheetType)
        {
            // The sheet type goes in as a SQL parameter rather than as text in the query.
            object no = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT dbo.f_sheet_no(@querytype) f_code",
                new SqlParameter("@querytype", sheetType));
            return no == null || no == DBNull.Value ? "" : no.ToString();
        }

        /// <summary>
        /// 单据编号 from the new database, which is the service's own database.
        /// </summary>
        public static string GetNewSheetNo(string sheetType)
        {
            // Uses the same function and connection as GetSheetNo.
            return GetSheetNo(sheetType);
        }

        /// <summary>
        /// 同步参数模板: no template of the new database's sync parameters is in the files, so the
        /// template is empty and callers copy nothing into it.
        /// </summary>
        public static SqlParameter[] GetNewSQLParameter()
        {
            // An empty array rather than null, so callers can loop over it without a check.
            return new SqlParameter[0];
        }
    }
}
