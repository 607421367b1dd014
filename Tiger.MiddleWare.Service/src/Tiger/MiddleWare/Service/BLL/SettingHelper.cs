/*
 * Reads and writes shop settings: store and supplier lists, the configured supplier, customer and
 * store numbers in ShopConfig, and tool parameters and shop IDs in ERPTOOLRIGHT. Each public
 * method gets the shared database helper from GlobalHelper._Global, runs one statement, and
 * returns a DataTable, a trimmed string, a bool or a nested list. Errors are caught inside each
 * public method. Most log to the database error log under _VirtualName and return null, false or
 * an empty string, while GetAlipayShopIDs puts the exception text into its message argument
 * instead. Parameterised statements get their parameters from CreateParameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization.Json;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SettingHelper
    {
        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetStockInfos()
        {
            DataTable dt;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // Returns store number and name columns, trimmed by RTRIM, for stores whose
                    // HideFlag is 0.
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, "SELECT RTRIM(StockNo) AS 门店编号,RTRIM(StockFName) AS 门店名称 FROM ERPSTOCK WHERE HideFlag=0", new IDbDataParameter[0]);
                    // A null DataSet and a DataSet with no tables both give null instead of an
                    // exception, so callers must test the result for null.
                    if (ds == null || ds.Tables.Count == 0)
                    {
                        dt = null;
                    }
                    else
                    {
                        dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception e)
            {
                // The log text is prefixed with the class and method name so the entry can be
                // traced; the caller gets null, the same as for an empty result.
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetStockInfos----" + e.ToString());
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSupInfos()
        {
            DataTable dt;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // Only suppliers with Status 0 are listed, with number and name trimmed by
                    // RTRIM.
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, "SELECT RTRIM(SupNo) AS 供应商编号,RTRIM(SupFName) AS 供应商名称 FROM ERPSUP WHERE Status=0", new IDbDataParameter[0]);
                    if (ds == null || ds.Tables.Count == 0)
                    {
                        dt = null;
                    }
                    else
                    {
                        dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception text is logged here, without the class and method prefix the
                // other methods add.
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, e.ToString());
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// 获取当前供应商编号
        /// </summary>
        /// <returns></returns>
        public static string GetSupNo()
        {
            string supNo;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // ShopConfig keeps each setting's value in the BranchNo column, keyed by
                    // ConfigName. The supplier number is the value of the row named SupNo, which
                    // InsertSupNo writes.
                    object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conn, "SELECT BranchNo FROM ShopConfig WHERE ConfigName='SupNo'", new IDbDataParameter[0]);
                    if (obj == null)
                    {
                        supNo = null;
                    }
                    else
                    {
                        // Trim strips padding from fixed-width values, so "S01   " comes back as
                        // "S01".
                        supNo = obj.ToString().Trim();
                    }
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetSupNo----" + e.ToString());
                supNo = null;
            }
            return supNo;
        }

        /// <summary>
        /// 获取当前客户编号
        /// </summary>
        /// <returns></returns>
        public static string GetCustNo()
        {
            string custNo;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // Same lookup as GetSupNo, but for the ShopConfig row named CustNo.
                    object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conn, "SELECT BranchNo FROM ShopConfig WHERE ConfigName='CustNo'", new IDbDataParameter[0]);
                    if (obj == null)
                    {
                        custNo = null;
                    }
                    else
                    {
                        custNo = obj.ToString().Trim();
                    }
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetCustNo----" + e.ToString());
                custNo = null;
            }
            return custNo;
        }

        /// <summary>
        /// 获取门店编号
        /// </summary>
        /// <returns></returns>
        public static string GetStockNo()
        {
            string stockNo;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // Reads the StockNo row, the same row InsertBranchNo updates, so a number
                    // saved there is returned here.
                    object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conn, "SELECT BranchNo FROM ShopConfig WHERE ConfigName='StockNo'", new IDbDataParameter[0]);
                    if (obj == null)
                    {
                        stockNo = null;
                    }
                    else
                    {
                        stockNo = obj.ToString().Trim();
                    }
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetStockNo----" + e.ToString());
                stockNo = null;
            }
            return stockNo;
        }

        /// <summary>
        /// 插入门店编号
        /// </summary>
        /// <returns></returns>
        public static Boolean InsertBranchNo(string branchNo)
        {
            // Updates the BranchNo of the existing StockNo row and adds no row. The helper's
            // result is not checked, so only an exception gives false.
            Boolean isSuccess = false;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // conn is used only to create the parameter. The update runs through the
                    // helper overload that takes no connection argument.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("UPDATE ShopConfig SET BranchNo=@BranchNo WHERE ConfigName='StockNo'", new IDbDataParameter[] { CreateParameter(conn, "@BranchNo", branchNo) });
                }
                // Reached only when ExecuteNonQuery throws nothing.
                isSuccess = true;
            }
            
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper--InsertBranchNo--" + e.ToString());
                return false;
            }
            return isSuccess;
        }

        /// <summary>
        /// 插入供应商编号
        /// </summary>
        /// <returns></returns>
        public static Boolean InsertSupNo(string supNo)
        {
            Boolean isSuccess = false;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // Writes the SupNo row that GetSupNo reads back. As with InsertBranchNo, no
                    // row is added and only an exception gives false.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("UPDATE ShopConfig SET BranchNo=@SupNo WHERE ConfigName='SupNo'", new IDbDataParameter[] { CreateParameter(conn, "@SupNo", supNo) });
                }
                isSuccess = true;
            }
            
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper--InsertSupNo--" + e.ToString());
                return false;
            }
            return isSuccess;
        }

        /// <summary>
        /// 单据管理查询
        /// </summary>
        /// <returns></returns>
        public static List<List<string>> SelectDataManage(string sql)
        {
            try
            {
                // Builds one list of strings per row, with cells in column order.
                List<List<string>> listDataManage = new List<List<string>>();
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // The SQL text from the caller runs as given, with a null parameter array.
                    DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(conn, sql, null);
                    // An empty first table gives null, so callers see the same result for no rows
                    // and for an error.
                    if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            List<string> strDataManage = new List<string>();
                            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                            {
                                // Each cell becomes its ToString text and DBNull becomes "". A
                                // 2-row, 3-column result gives [[a,b,c],[d,e,f]].
                                strDataManage.Add(dr[i].ToString());
                            }
                            listDataManage.Add(strDataManage);
                        }
                        return listDataManage;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                // Only e.Message is logged here, not the full exception with its stack trace.
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper--SelectDataManage--" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取支付宝授权识别码
        /// </summary>
        /// <param name="keyType">授权识别码类型</param>
        /// <param name="key">返回获取到的授权识别码</param>
        /// <returns>是否获取到</returns>
        public static Boolean GetAlipayKey(string keyType, out string key)
        {
            object objKey = null;
            Boolean isSuccess = false;
            key = null;
            // A null or empty keyType returns false at once, with no query and no log entry; key
            // stays null.
            if (string.IsNullOrEmpty(keyType))
            {
                return false;
            }
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    string sql = "SELECT RTRIM(ToolParam) FROM ERPTOOLRIGHT WHERE TblID=@TblID";
                    // Reads the trimmed ToolParam of the ERPTOOLRIGHT row whose TblID equals
                    // keyType.
                    objKey = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conn, sql, new IDbDataParameter[] { CreateParameter(conn, "@TblID", keyType) });
                    // When no row matches, key keeps the null set at the start and the method
                    // returns false.
                    if (objKey == null)
                    {
                        isSuccess = false;
                    }
                    else
                    {
                        key = objKey.ToString().Trim();
                        isSuccess = true;
                    }
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetAlipayKey--" + e.Message);
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// 获取支付宝门店编号
        /// </summary>
        /// <returns></returns>
        public static string GetAlipayShopID(string branch, bool isEditBranch, ref string newBranchNo)
        {
            IDataReader sdr = null;
            string shopid;
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // isEditBranch picks the filter column. With true, branch is matched against
                    // TblID; with false, against ToolParam, so branch "A" selects the row whose
                    // ToolParam is "A".
                    string sql = string.Format("SELECT RTRIM(TblID) TblID,RTRIM(ToolParam) ToolParam FROM ERPTOOLRIGHT  WHERE {0}=@Branch", isEditBranch ? "TblID" : "ToolParam");
                    sdr = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, sql, new IDbDataParameter[] { CreateParameter(conn, "@Branch", branch) });
                    // Only the first matching row is read. newBranchNo is assigned only on a
                    // match; otherwise it keeps the caller's value.
                    if (sdr.Read())
                    {
                        newBranchNo = sdr["TblID"].ToString();
                        shopid = sdr["ToolParam"].ToString(); //扫呗编号
                    }
                    else
                    {
                        // No match and an error both return an empty string, not null, so callers
                        // test for "".
                        shopid = "";
                    }
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetAlipayShopID----" + e.Message);
                shopid = "";
            }
            return shopid;
        }

        /// <summary>
        /// 获取支付宝门店编号
        /// </summary>
        /// <param name="shopids">返回获取到的门店编号集合</param>
        /// <param name="message">返回提示信息</param>
        /// <returns>是否获取到</returns>
        public static Boolean GetAlipayShopIDs(ref Dictionary<string, string> shopids, ref string message)
        {
            try
            {
                // The caller's dictionary is replaced before the query runs. After an exception it
                // holds whatever rows were added before the failure.
                shopids = new Dictionary<string, string>();
                // The SQL comes from GetSqlStringBuilder with an empty argument. Its result must
                // have TblID and ToolParam columns for the loop below.
                string sql = GetSqlStringBuilder(string.Empty);
                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null).Tables[0].Rows)
                {
                    // Keys and values are trimmed. A second row with the same trimmed TblID makes
                    // Add throw, which the catch turns into false.
                    shopids.Add(row["TblID"].ToString().Trim(), row["ToolParam"].ToString().Trim()); //TblID扫呗综合营销系统生成的商户门店ID
                }
                return true;
            }
            catch (Exception e)
            {
                // Nothing is written to the database error log here; the full exception text goes
                // back to the caller through message.
                message = "Tiger.MiddleWare.Service.BLL.SettingHelper---GetAlipayShopIDs--" + e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Creates the parameter from a command on the given connection, so its type matches that
        /// connection's provider. The command is disposed on return and the parameter object is
        /// handed back. A null value is stored as string.Empty, so InsertSupNo(null) writes an
        /// empty string rather than a database null.
        /// </summary>
        private static IDbDataParameter CreateParameter(IDbConnection conn, string name, object value)
        {
            using (IDbCommand cmd = conn.CreateCommand())
            {
                IDbDataParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = value ?? string.Empty;
                return parameter;
            }
        }
    }
}
