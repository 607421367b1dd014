/*
 * Static helpers for the elementary-data sync that run stored procedures, build parameter arrays
 * and fill models from XML. Every database call branches on GlobalHelper.useNewDb: when it is set,
 * DbHelperSQL runs against a connection built from settings; otherwise the shared
 * GlobalHelper.dbExecutor runs a procedure name prefixed with DbExecutor.Tag or
 * DbExecutor.Namespace. InitValuesByXMLString copies XML child nodes into a new model and asks
 * CreateNO for the sheet number. The two release methods pick which procedure to run from an inout
 * value of 1 or 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    internal partial class ElementaryHelper
    {
        /// <summary>
        /// 上传到最前置平台
        /// </summary>
        public static void UploadItemFlt(string company_type_out, OleDbParameter[] parameter)
        {
            // With the new database, the front-end connection is built for company_type_out; the
            // old path ignores company_type_out and runs the Tag-prefixed procedure through the
            // shared executor.
            if (GlobalHelper.useNewDb)
            {
                DbHelperSQL.ExecuteNonQuery(GlobalHelper.GetNewConnectionFLTDB(SettingHelper.BuildNewConnectionString(company_type_out)), "TrS00017", parameter);
            }
            else
            {
                GlobalHelper.dbExecutor.ExecuteNonQuery(DbExecutor.Tag + "TrS00017", parameter);
            }
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="errMsg"></param>
        public static void WriteErrLog(string branchNo, string errMsg)
        {
            // Frame 1 of a fresh StackTrace is the method that called WriteErrLog, so the log
            // source reads "W82_Elementary." plus that caller's name; the returned value is
            // discarded.
            _ = GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat(
                "W82_Elementary.", new StackTrace().GetFrame(1).GetMethod().Name), errMsg);
        }

        /// <summary>
        /// 属性字段取值
        /// </summary>
        /// <param name="p"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetValue(PropertyInfo p, object obj)
        {
            // A null value becomes an empty string, and the result is trimmed. Blank results map
            // by type: a string property gives "", any other type gives "0". For example, a null
            // decimal? gives "0", and an int holding 5 gives "5".
            var value = (p.GetValue(obj, null) ?? "").ToString().Trim();
            return value.Length > 0
                ? value
                : (p.PropertyType == typeof(string) ? "" : "0");
        }

        /// <summary>
        /// 获取自增长编号
        /// </summary>
        /// <param name="sheetType">销售：SO，进货：PO，库存报损：MM，库存报溢：MP</param>
        /// <param name="dbName">数据中心</param>
        /// <returns></returns>
        public static string CreateNO(string sheetType, string dbName)
        {
            // These @TableName and @Sheetno values are overwritten inside the condition below.
            // Both assignments yield non-null strings, so they only set values and never decide
            // the branch. The new-database path runs only when useNewDb is set and the table name,
            // compared in upper case, is not W82_MECHANISMONE; for example, dbName "MechanismOne"
            // always goes through the shared executor.
            var dalParams = new SqlParameter[]
                            {
                                new SqlParameter("@TableName", "W82_Max"),
                                new SqlParameter("@NField", "Max_no"),
                                new SqlParameter("@SField", "SheetType"),
                                new SqlParameter("@Sheetno", sheetType)
                            };

            // 流向代碼 + 單別(2) + 年月(4) + 單號(4)
            var result = (dalParams[0].Value = "W82_" + dbName) != null
                && (dalParams[3].Value = sheetType) != null
                && dalParams[0].Value.ToString().ToUpper() != "W82_MECHANISMONE"
                && GlobalHelper.useNewDb
                ? DbHelperSQL.ExecuteDataSet(GlobalHelper.GetNewConnectionDB(), CommandType.StoredProcedure, "NO_Create", dalParams)
                : GlobalHelper.dbExecutor.ExecuteDataSet(CommandType.StoredProcedure, DbExecutor.Namespace + "NO_Create", dalParams);

            // The first column of the first returned row is the number. If no table or row comes
            // back, the fallback is sheetType followed by DateTimeHelper.GetLongDateNo().
            return result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0
                ? result.Tables[0].Rows[0][0].ToString()
                : sheetType + Tiger.Utility.DateTimeHelper.GetLongDateNo();
        }

        /// <summary>
        /// 根据生成的XML，自动复制设置对象的同名属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="innerXml">XML节点字符串，依照接口设计文档设置；</param>
        /// <returns></returns>
        public static T InitValuesByXMLString<T>(string innerXml)
        {
            // Activator.CreateInstance<T> needs T to have a public parameterless constructor.
            var model = Activator.CreateInstance<T>();
            var doc = new System.Xml.XmlDocument();
            // With a null resolver, LoadXml does not fetch external DTDs or entities.
            doc.XmlResolver = null;

            doc.LoadXml(innerXml);
            var nodo_element = doc.DocumentElement;
            var pros = typeof(T).GetProperties();
            // Properties are matched to child nodes by position: property i takes the text of
            // child node i. Properties beyond the number of children keep their default values.
            for (int i = 0; i < pros.Length; i++)
            {
                if (nodo_element.ChildNodes.Count >= i + 1)
                {
                    // Only decimal, int, bool and DateTime are handled among non-string types; a
                    // property of any other type, such as long or a nullable, is left at its
                    // default.
                    if (!pros[i].PropertyType.Equals(typeof(string)))
                    {
                        if (pros[i].PropertyType.Equals(typeof(decimal)) || pros[i].PropertyType.Equals(typeof(int)))
                        {
                            // The static Parse(string) is found by reflection and invoked, so the
                            // instance argument is ignored. Blank text becomes "0". Non-numeric
                            // text makes Parse throw, and Invoke surfaces that as a
                            // TargetInvocationException.
                            pros[i].SetValue(
                                model,
                                pros[i].PropertyType.GetMethod("Parse", new Type[] { typeof(string) }).Invoke(pros[i].PropertyType, new object[1] { nodo_element.ChildNodes[i].InnerText.Trim().Length < 1 ? "0" : nodo_element.ChildNodes[i].InnerText.Trim() }),
                                null);
                        }
                        else if (pros[i].PropertyType.Equals(typeof(bool)))
                        {
                            // Blank text gives false; otherwise bool.Parse accepts only "true" or
                            // "false" in any letter case, so "1" throws.
                            pros[i].SetValue(
                                model,
                                nodo_element.ChildNodes[i].InnerText.Trim().Length < 1
                                ? false : bool.Parse(nodo_element.ChildNodes[i].InnerText.Trim()),
                                null);
                        }
                        else if (pros[i].PropertyType.Equals(typeof(DateTime)))
                        {
                            // DateTime properties ignore the node text and always get 1753-01-01,
                            // the lowest value SQL Server's datetime type accepts.
                            pros[i].SetValue(model, DateTime.Parse("1753/1/1"), null);
                        }
                    }
                    else
                    {
                        string val = (nodo_element.ChildNodes[i].InnerText.Trim() + "");

                        if (pros[i].Name.Equals("sheet_no"))
                        {
                            // For sheet_no, the node text is treated as the sheet type, and the
                            // model's class name is passed as dbName, so the table becomes "W82_"
                            // plus that class name.
                            val = ElementaryHelper.CreateNO(val, model.GetType().Name);
                        }

                        // If the generated number is blank, CreateSqlHelper supplies one from the
                        // class name, using its new or old variant to match useNewDb.
                        if (pros[i].Name.Equals("sheet_no") == true && val.Trim().Length == 0)
                        {
                            pros[i].SetValue(model, GlobalHelper.useNewDb ? CreateSqlHelper.GetNewSheetNo(model.GetType().Name) : CreateSqlHelper.GetSheetNo(model.GetType().Name), null);
                        }
                        else
                        {
                            pros[i].SetValue(model, val, null);
                        }
                    }
                }
            }

            return model;
        }

        public static SqlParameter[] CreateParameterOnSyn(object syn)
        {
            // Starts from the template parameter list returned by GetNewSQLParameter. For each
            // property of syn, the first parameter named "@" plus the property name, compared
            // case-sensitively, receives the property value. Parameters with no matching property
            // keep their template values, and properties with no parameter are ignored.
            var parameters = CreateSqlHelper.GetNewSQLParameter();

            var tmp = new List<SqlParameter>(parameters);
            var pros = syn.GetType().GetProperties();
            for (int i = 0; i < pros.Length; i++)
            {
                if (tmp.Where(T => T.ParameterName == "@" + pros[i].Name).Count() > 0)
                {
                    tmp.Where(T => T.ParameterName == "@" + pros[i].Name).First().Value = pros[i].GetValue(syn, null);
                }
            }

            return tmp.ToArray();
        }

        public static SqlParameter[] CreateParameterOnItemInfo(W82ItemInfo item)
        {
            // Item fields go to the @key* names, stock and customer numbers come from settings,
            // and the remaining six are fixed: sheet type "SA", category "else", and blank
            // previous-sheet and barcode fields.
            return new SqlParameter[15] 
            { 
                new SqlParameter("@stock_no",SettingHelper.GetStockNo()),
                new SqlParameter("@keyItem_no",item.item_no),
                new SqlParameter("@keyItem_subno",item.item_subno),
                new SqlParameter("@keyClass_no",item.class_no),
                new SqlParameter("@keyBrand_no",item.brand_no),
                new SqlParameter("@keyModel_no",item.model_no),
                new SqlParameter("@keyColor_no",item.color_no),
                new SqlParameter("@keySize_no",item.size_no),
                new SqlParameter("@cust_no",SettingHelper.GetCustNo()),
                new SqlParameter("@sheet_type","SA"),
                new SqlParameter("@pre_sheet_no",""),
                new SqlParameter("@pre_seq_no",""),
                new SqlParameter("@item_barcode",""),
                new SqlParameter("@est_category","else"),
                new SqlParameter("@sheet_note","/*前端订单号*/")
            };
        }

        /// <summary>
        /// 根据主项、子项和公司类型获取商品信息
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataRow GetItemBySingle(SqlParameter[] parameters)
        {
            var temp = new DataSet();
            // The conditional's own value is discarded; each branch assigns temp from the matching
            // data source.
            _ = GlobalHelper.useNewDb
                ? (temp = DbHelperSQL.ExecuteDataSet(GlobalHelper.GetNewConnectionDB(), CommandType.StoredProcedure, "spW95_GetItemBySingle", parameters))
                : (temp = GlobalHelper.dbExecutor.ExecuteDataSet(CommandType.StoredProcedure, DbExecutor.Namespace + "spW95_GetItemBySingle", parameters));

            // Callers get the first row, or null when there is no data set, no table or no row, so
            // they must check for null.
            return (temp != null && temp.Tables.Count > 0 && temp.Tables[0].Rows.Count > 0)
                ? temp.Tables[0].Rows[0]
                : null;
        }
        public static void ReleaseBundle(string sheetno, int inout)
        {
            // 1 runs TrS00018 and 2 runs SpS00011, both with only @SheetNo; any other value does
            // nothing. On the new database the connection is built from
            // SettingHelper.GetCompanyType(), and the break right after that call keeps the
            // shared-executor call from also running.
            switch (inout)
            {
                case 1:
                    {
                        var trs00018Parameters = new OleDbParameter[] { new OleDbParameter("@SheetNo", sheetno) };
                        if (GlobalHelper.useNewDb)
                        {
                            DbHelperSQL.ExecuteNonQuery(GlobalHelper.GetNewConnectionFLTDB(SettingHelper.BuildNewConnectionString(SettingHelper.GetCompanyType())), "TrS00018", trs00018Parameters);
                            break;
                        }
                        GlobalHelper.dbExecutor.ExecuteNonQuery(DbExecutor.Tag + "TrS00018", trs00018Parameters);
                        break;
                    }
                case 2:
                    {
                        var sps00011Parameters = new OleDbParameter[] { new OleDbParameter("@SheetNo", sheetno) };
                        if (GlobalHelper.useNewDb)
                        {
                            DbHelperSQL.ExecuteNonQuery(GlobalHelper.GetNewConnectionFLTDB(SettingHelper.BuildNewConnectionString(SettingHelper.GetCompanyType())), "SpS00011", sps00011Parameters);
                            break;
                        }

                        GlobalHelper.dbExecutor.ExecuteNonQuery(DbExecutor.Tag + "SpS00011", sps00011Parameters);
                        break;
                    }
            }
        }

        public static void ReleaseWindow(string cust_no, string sheetno, int inout)
        {
            // 1 runs TrS00019 with the customer and sheet numbers. 2 runs SpS00012 with the
            // configured stock number in place of cust_no. Any other value does nothing. Each
            // branch uses the same new-or-old database split as ReleaseBundle.
            switch (inout)
            {
                case 1:
                    {
                        var trs00019Parameters = new OleDbParameter[] { new OleDbParameter("@cust_no", cust_no), new OleDbParameter("@SheetNo", sheetno) };
                        if (GlobalHelper.useNewDb)
                        {
                            DbHelperSQL.ExecuteNonQuery(GlobalHelper.GetNewConnectionFLTDB(SettingHelper.BuildNewConnectionString(SettingHelper.GetCompanyType())), "TrS00019", trs00019Parameters);
                            break;
                        }

                        GlobalHelper.dbExecutor.ExecuteNonQuery(DbExecutor.Tag + "TrS00019", trs00019Parameters);
                        break;
                    }
                case 2:
                    {
                        var sps00012Parameters = new OleDbParameter[] { new OleDbParameter("@StockNo", SettingHelper.GetStockNo()), new OleDbParameter("@SheetNo", sheetno) };
                        if (GlobalHelper.useNewDb)
                        {
                            DbHelperSQL.ExecuteNonQuery(GlobalHelper.GetNewConnectionFLTDB(SettingHelper.BuildNewConnectionString(SettingHelper.GetCompanyType())), "SpS00012", sps00012Parameters);
                            break;
                        }
                        GlobalHelper.dbExecutor.ExecuteNonQuery(DbExecutor.Tag + "SpS00012", sps00012Parameters);
                        break;
                    }
            }
        }
    }
}
