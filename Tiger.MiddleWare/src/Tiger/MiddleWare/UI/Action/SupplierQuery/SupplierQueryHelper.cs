/*
 * Reads, saves and closes the supplier query setting through one shared SupplierQueryHelper
 * instance, held in a static field and replaced by Reload. Each method branches on the product
 * type. Interface_ST keeps the setting in st_interface row 34, and other types keep it in
 * sysoption under SUPPLIERQUERYURL. The stored text is the URL, a '^', then ON or OFF. Saving
 * writes that form and reading splits it back. Failures are caught and reported through the
 * message argument and a false result.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Models;
using Tiger.Utility;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.SupplierQuery
{
   internal class SupplierQueryHelper
    {
       #region 静态属性
       /// <summary>
       /// Typed as object and cast back in _SupplierQueryHelper; only SupplierQueryHelper instances
       /// are ever assigned, so the cast holds.
       /// </summary>
       private static object _supplierQueryHelper;
       /// <summary>
       /// Set to the saved settings only after a save commits; a new instance from Reload starts
       /// with it null.
       /// </summary>
       public object _SupplierQuery;

       /// <summary>
       /// 重新初始化对象，以便能让用户重新打开界面
       /// </summary>
       public static void Reload()
       {
           // Drops the old instance and its _SupplierQuery, but callers that kept a reference to
           // the old instance still see it.
           _supplierQueryHelper = new SupplierQueryHelper();
       }

       /// <summary>
       /// 当前实例
       /// </summary>
       public static SupplierQueryHelper _SupplierQueryHelper
       {
           get
           {

               return (SupplierQueryHelper)_supplierQueryHelper;
           }
       }

       /// <summary>
       /// 静态构造函数
       /// </summary>
       static SupplierQueryHelper()
       {
           // Runs before the first static access, so _SupplierQueryHelper is never null.
           _supplierQueryHelper = new SupplierQueryHelper();
       }

       #endregion


       /// <summary>
       /// 关闭功能
       /// </summary>
        /// <param name="message">返回的消息内容</param>
        /// <returns>true关闭成功、false关闭失败</returns>
       public bool CloseSupplierQuery(ref string message)
       {
           try
           {
               StringBuilder strSql = new StringBuilder();

               // Interface_ST marks row 34 with state 'D'. Interface_CK returns without touching
               // the database. Other types run only "SELECT 1" through the same helper.
               switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
               {
                   case ProductType.Interface_ST:
                       strSql.Append("update st_interface set state = 'D' where interface=34");
                       break;
                   case ProductType.Interface_CK:
                       // Returns true without setting message, so the caller keeps whatever it
                       // passed in.
                       return true;
                   default:
                       strSql.Append("SELECT 1");
                       break;
               }

               GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strSql.ToString(), null);
             
               message = "SupplierQuery.CloseSupplier";
               return true;
           }
           catch (Exception ex)
           {
               // On failure message carries the full exception text instead of the success key.
               message = ex.ToString();
               return false;
           }
       }

        /// <summary> 获取供应商查询设置
        /// 
        /// </summary>
        /// <param name="supplier"></param>
        /// <param name="message"></param>
        /// <returns></returns>
       public bool GetDatabaseSupplierQueryInfo(out TigerSupplierQueryInfo supplier, ref string message)
       {
           // Assigned before the try so the out parameter is set even on failure; with no matching
           // row it stays default-constructed.
           supplier = new TigerSupplierQueryInfo();
           try
           {
               string strSql = "";
                switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
                   {
                   case ProductType.Interface_ST:
                       // Aliases the columns to Caption and OptionValue so the loop below reads
                       // st_interface rows the same way as sysoption rows.
                       strSql = "select 'SUPPLIERQUERYURL' as Caption, PARA3 as OptionValue from st_interface where interface=34";
                       break;
                   default:
                       strSql = "select * from sysoption where caption = 'SUPPLIERQUERYURL'";
                       break;
               }
           


               // Only the first result table is read; when several rows match, the last one wins.
               foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(strSql, null).Tables[0].Rows)
               {
                   string key = dr["Caption"].ToString().Trim();
                   
                   if (key == "SUPPLIERQUERYURL")
                   {
                       string value = dr["OptionValue"].ToString().Trim();
                       // Only the first two '^' pieces are used: "abc^ON" gives URL "abc" with the
                       // flag on, "a^b^ON" gives URL "a" with the flag off, and "abc" gives URL
                       // "abc" with the flag off.
                       supplier.SupplierQueryUrl = (value.Contains("^")) ? value.Split('^')[0] : value;
                       // The flag is on only when the text after the '^' is "ON"; any other
                       // flag text reads as off.
                       supplier.webservice = (value.Contains("^")) ? string.Equals(value.Split('^')[1], "ON", StringComparison.OrdinalIgnoreCase) : false;
                       
                   }
               }

               return true;
           }
           catch (Exception ex)
           {
               // message becomes whatever WriterErrorLogToDataBase returns.
               message = GlobalHelper._Global.WriterErrorLogToDataBase("SupplierQuery.GetSupplier", string.Concat("TigerControler_Cd.SupplierQuery.SupplierQueryHelper:\r\n", ex.ToString()));
               return false;
           }
           

       }

        /// <summary>
        /// 保存供应商查询设置
        /// </summary>
        /// <param name="supplier"></param>
        /// <param name="message"></param>
        /// <returns></returns>
       public bool SaveAnalysisSetting(TigerSupplierQueryInfo supplier, ref string message)
       {

           try
           {
               StringBuilder strSql = new StringBuilder();

               // Builds a delete followed by an insert in one batch, so the setting is replaced,
               // not duplicated; Interface_CK and the default produce the same SQL.
               switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
               {
                   case ProductType.Interface_ST:
                       strSql.Append("delete  from st_interface where interface=34\r\n");
                       strSql.Append("\r\n");
                       break;
                   case ProductType.Interface_CK:
                       strSql.Append("delete  from sysoption where caption='SUPPLIERQUERYURL'\r\n");
                       strSql.Append("\r\n");
                       break;
                   default:
                       strSql.Append("delete  from sysoption where caption='SUPPLIERQUERYURL'\r\n");
                       strSql.Append("\r\n");
                       break;
               }

               switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
               {
                   case ProductType.Interface_ST:
                       // Writes URL^ON or URL^OFF, the form the read method splits. EscapeSql
                       // doubles quotes, so O'Neil becomes O''Neil. A null URL becomes empty
                       // through Concat, giving "^OFF". The ST row is inserted with state 'D'.
                       strSql.Append(string.Format("\r\n insert into st_interface(interface,sequence,DESCRIPT,base_,price,state,init,gendate,printset,PARA3,usetime) values(34,0,'接口扩展栏位','0',0,'D','0',sysdate,'1','{0}','')",
                        string.Concat(EscapeSql(supplier.SupplierQueryUrl), "^", supplier.webservice ? "ON" : "OFF")));
                       break;
                   case ProductType.Interface_CK:
                       strSql.Append(string.Format("\r\n insert into sysoption(Caption,OPTIONVALUE,TabPage) values('SUPPLIERQUERYURL','{0}','接口选项')",
                        string.Concat(EscapeSql(supplier.SupplierQueryUrl), "^", supplier.webservice ? "ON" : "OFF")));
                       break;
                   default:
                       strSql.Append(string.Format("\r\n insert into sysoption(Caption,OPTIONVALUE,TabPage) values('SUPPLIERQUERYURL','{0}','接口选项')",
                        string.Concat(EscapeSql(supplier.SupplierQueryUrl), "^", supplier.webservice ? "ON" : "OFF")));
                       break;
               }


               // Delete and insert run as one statement on one transaction, and Commit is reached
               // only if that execution did not throw.
               IDbTransaction transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();

               GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, strSql.ToString(), null);
               message = "SupplierQuery.SaveSupplier";
               // If Commit throws, the catch overwrites the success message set just above.
               transaction.Commit();

               // Cached only after a successful commit, so a failed save leaves the previous value
               // in place.
               _SupplierQuery = supplier;
              
               return true;
           }
           catch (Exception ex)
           {
               message = GlobalHelper._Global.WriterErrorLogToDataBase("SupplierQuery.GetSupplier", string.Concat("TigerControler_Cd.SupplierQuery.SupplierQueryHelper:\r\n", ex.ToString()));
               return false;
           }
       }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
       private static string EscapeSql(string value)
       {
           // Null passes through; doubling each single quote keeps the value inside the '...'
           // literal of the insert.
           return value == null ? null : value.Replace("'", "''");
       }

        /// <summary>
        /// 检测是否升级数据库
        /// </summary>
        /// <param name="message">返回消息</param>
        /// <returns>true成功检测</returns>
        public bool CheckSqlUpgrade(ref string message)
       {
           try
           {
               // A missing option reads as -1. A non-numeric value makes int.Parse throw, and the
               // catch turns that into false with the exception text.
               int OpenUser = int.Parse(GlobalHelper._Global.GetSysOptionValue("SQLCLR", "-1"));
               int recordsAffected = int.Parse(GlobalHelper._Global.GetSysOptionValue("SQLCLRVERSION", "-1"));

               // Both SQLCLR and SQLCLRVERSION must be present; either one at -1 fails the check.
               if (OpenUser != -1 && recordsAffected != -1)
               {
                   return true;
               }

               message = "数据库版本太低，无法升级";
               return false;

           }
           catch (Exception ex)
           {
               message = ex.ToString();
               return false;
           }
       }

   }
}
