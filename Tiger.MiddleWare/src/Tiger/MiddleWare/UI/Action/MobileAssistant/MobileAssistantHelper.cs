/*
 * Reads, saves and deletes the mobile assistant URL and its webservice flag, choosing table and
 * row layout from the current product type. C9 keeps one TigerOpenTools row keyed
 * TigerMobileAssistant, with content wrapped in braces. Every other product keeps a
 * MobileAssistantInfo row titled MobileAssistantUrl. Both layouts store the text url^flag, which
 * the save path writes and the read path splits again. Callers reach the methods through the
 * static _MobileAssistantHelper property, and Reload swaps in a fresh instance.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;

#endregion

namespace Tiger.MiddleWare.UI.Action.MobileAssistant
{
    /// <summary>
    ///   Business helper for mobileAssistant
    /// </summary>
    internal class MobileAssistantHelper
    {
        /// <summary>
        /// Typed as object but only ever assigned a MobileAssistantHelper, by the static
        /// constructor or by Reload, so the cast in the property cannot fail.
        /// </summary>
        private static object _mobileAssistantHelper;
        /// <summary>
        /// Set to the supplier only after a save has committed, so it holds the last saved settings
        /// of this instance; Reload starts again with null.
        /// </summary>
        public object _MobileAssistant;

        /// <summary>
        ///   Reload helper instance
        /// </summary>
        public static void Reload()
        {
            _mobileAssistantHelper = new MobileAssistantHelper();
        }

        public static MobileAssistantHelper _MobileAssistantHelper
        {
            get { return (MobileAssistantHelper) _mobileAssistantHelper; }
        }   
        
         static MobileAssistantHelper()
        {
            _mobileAssistantHelper = new MobileAssistantHelper();
        }



        /// <summary>
        ///   Close mobile assistant
        /// </summary>
        /// <param name="message"> message this operation </param>
        /// <returns> </returns>
        public bool CloseMobileAssistant(ref string message)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // The product type decides which table is cleared; C8 and any unlisted type share
                // the same statement.
                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (productType)
                {
                    // C8 removes the same MobileAssistantInfo row its save path writes.
                    case ProductType.C8:
                        sb.Append(@"delete MobileAssistantInfo where Tittle='MobileAssistantUrl' ");
                        break;
                    case ProductType.C9:
                        sb.Append(@"delete TigerOpenTools  where KeyId='TigerMobileAssistant' ");
                        break;
                    default:
                        sb.Append(@"delete MobileAssistantInfo where Tittle='MobileAssistantUrl' ");
                        break;
                }

                // Runs as a single statement without a transaction; any exception, including one
                // from reading the product type, ends in the catch below.
                GlobalHelper._Global.GetDBHelper()
                    .ExecuteNonQuery(sb.ToString(), null);

                message = "success";
                return true;
            }
            catch (Exception ex)
            {
                // On failure the caller gets the full exception text, not a logged message as the
                // other methods return.
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        ///   get database mobileAssistant info for operated  by using
        /// </summary>
        /// <param name="message"> message this operated </param>
        /// <returns> </returns>
        public bool GetDatabaseMobileAssistantInfo(out TigerMobileAssistantInfo supplier, ref string message)
        {
            // Created before the try so the out value is never null, even when the query fails and
            // false is returned.
            supplier = new TigerMobileAssistantInfo();
            try
            {
                String sql = "";

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // C9 selects only the keyed row, while other products read the whole
                // MobileAssistantInfo table and filter by title in the loop.
                if (productType == ProductType.C9)
                    sql = @"select * from TigerOpenTools where KeyId='TigerMobileAssistant' ";
                else
                    sql = @"select * from MobileAssistantInfo ";

                var dataSet = GlobalHelper._Global.GetDBHelper()
                    .ExecuteDataSet(
                        sql, null);

                // With no matching row the supplier keeps its defaults and true is still returned;
                // with several, the last matching row wins.
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    string Tittle = productType == ProductType.C9 ? "MobileAssistantUrl" : dr["Tittle"].ToString().Trim();

                    if (Tittle == "MobileAssistantUrl")
                    {
                        // For C9 the braces added by the save path are stripped, so {abc^True}
                        // becomes abc^True.
                        string Value = productType == ProductType.C9
                            ? dr["Content"].ToString().Trim().Trim('{', '}')
                            : dr["Value"].ToString().Trim();
                        // abc^True splits into abc and True; text with no caret becomes a
                        // one-element array, so the flag stays false.
                        string[] array = Value.Contains("^") ? Value.Split('^') : new string[] {Value};
                        supplier.MobileAssistantUrl = array[0];
                        // bool.Parse accepts True or False in any case; any other second part
                        // throws and the method returns false.
                        supplier.webservice =
                            array.Length >= 2 && Value.Contains("^") ? bool.Parse(array[1]) : false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The message returned is whatever the error log call hands back.
                message = GlobalHelper._Global.WriterErrorLogToDataBase(DbError.DBEXCEPTION,
                    "select * from MobileAssistantInfo" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        ///   save analysis setting
        /// </summary>
        /// <param name="message"> </param>
        /// <returns> </returns>
        public bool SaveAnalysisSetting(TigerMobileAssistantInfo supplier, ref string message)
        {
            try
            {
                var sb = new StringBuilder();

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (productType)
                {
                    case ProductType.C8:
                        sb.Append("delete MobileAssistantInfo where Tittle='MobileAssistantUrl' ");
                        sb.Append("insert into MobileAssistantInfo(");
                        // bool.ToString writes True or False, so the stored value reads like
                        // abc^True, the form the read path splits.
                        sb.AppendFormat("Tittle,Value)values('MobileAssistantUrl','{0}');",
                            EscapeSqlValue(supplier.MobileAssistantUrl) + "^" + supplier.webservice.ToString());
                        break;
                    case ProductType.C9:
                        sb.Append(@"delete TigerOpenTools  where KeyId='TigerMobileAssistant'  ");
                        sb.Append(@"insert into TigerOpenTools (KeyId,Content) values");
                        // The doubled braces in the format emit literal braces, giving {abc^True}
                        // inside the quotes.
                        sb.AppendFormat(@"('TigerMobileAssistant','{{{0}}}')",
                            EscapeSqlValue(supplier.MobileAssistantUrl) + "^" + supplier.webservice.ToString());
                        break;
                    default:
                        sb.Append("delete MobileAssistantInfo where Tittle='MobileAssistantUrl' ");
                        sb.Append("insert into MobileAssistantInfo (Tittle,Value) ");
                        sb.AppendFormat("values('MobileAssistantUrl','{0}');",
                            EscapeSqlValue(supplier.MobileAssistantUrl) + "^" + supplier.webservice.ToString());
                        break;
                }

                // Delete and insert go through one transaction, and Commit is reached only if both
                // statements ran without throwing.
                var trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, sb.ToString(), null);
                message = "success";
                trans.Commit();

                // The cache is updated only after the commit; a failed save leaves the earlier
                // value in place.
                _MobileAssistant = supplier;

                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase(DbError.DBEXCEPTION,
                    ("update MobileAssistantInfo" + ex.ToString()));
                return false;
            }
        }

        /// <summary>
        ///   escape a value written inside a sql string literal
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps a value like O'Brien inside the SQL literal as
            // O''Brien; a null URL concatenates as nothing, leaving ^False.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///   check sql upgrade
        /// </summary>
        /// <param name="message"> message </param>
        /// <returns> </returns>
        public bool CheckSqlUpgrade(ref string message)
        {
            try
            {
                // Both options default to 0 when unset; text that is not an integer makes
                // int.Parse throw, which the catch turns into false.
                int productVersionState =
                    int.Parse(GlobalHelper._Global.GetSysOptionValue("ProductVersionState",
                        "0"));
                int productDbState =
                    int.Parse(GlobalHelper._Global.GetSysOptionValue("ProductDbState",
                        "0"));

                // A value of -1 in either option is reported as an upgrade failure; every other
                // number passes.
                if (productVersionState == -1 || productDbState == -1)
                {
                    message = "mobile Assistant upgrade db error ";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                message = ex.ToString();
                return false;
            }
        }
    }
}
