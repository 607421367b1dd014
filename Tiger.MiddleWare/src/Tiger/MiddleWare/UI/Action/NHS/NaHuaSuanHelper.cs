/*
 * Reads and writes payment and branch-mode settings that are stored as name/value rows in the
 * MidSetting table. Rows with UID null act as defaults on read, and writes touch only the UID=5
 * rows. One shared instance is held statically: GetBestPayInfo loads the settings once through
 * GetDatabaseSettingInfo and caches them on that instance, and only Reload, by replacing the
 * instance, drops that cache. SaveSetting writes every field back, calling BranchOpen first when
 * branch mode is on, and Close turns branch mode off in a way that depends on the product type.
 * Setting values are spliced into SQL text after quoting by EscapeSql.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;
using ZaldeRix;
using Tiger.Utility;
using Tiger.Utility.Product;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Tiger.MiddleWare.UI.Action.NHS
{
    /// <summary>
    /// NaHuaSuan
    /// </summary>
    public class NaHuaSuanHelper
    {
        /// <summary>
        /// Shared instance. Reload swaps it for a fresh one, but code still holding the old
        /// reference keeps that instance's cached settings.
        /// </summary>
        private static NaHuaSuanHelper _naHuaSuanHelper = new NaHuaSuanHelper();
        /// <summary>
        /// Settings cached by GetBestPayInfo. It stays null until a load succeeds and is never
        /// cleared on this instance, so SaveSetting changes are not seen here until Reload runs.
        /// </summary>
        private NaHuaSuanSettingInfo bestpay;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Reload()
        {
            _naHuaSuanHelper = new NaHuaSuanHelper();
        }

        public static NaHuaSuanHelper _NaHuaSuanHelper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _naHuaSuanHelper; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BranchOpen(string url,ref string message)
        {
           // Declared outside the try so the catch and finally blocks can roll back and dispose
           // it.
           IDbTransaction tran = null;
            try
            {
                 StringBuilder strSql = new StringBuilder();
                // NOCOUNT suppresses row-count messages for the batch of updates below.
                strSql.Append("SET NOCOUNT ON;");
                // Both updates run in one transaction, so the URL row is first cleared and then
                // ends holding the escaped url. Like every write here, it changes an existing
                // UID=5 row and never inserts one.
                strSql.Append(string.Format(@"update MidSetting set StringValue=null where Name='" + MidSetting.BranchMiddleWareUrl + "' and UID=5;"));
                strSql.Append("\r\n");
                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}' where Name='" + MidSetting.BranchMiddleWareUrl + "' and UID=5;", EscapeSql(url)));
                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, strSql.ToString(), null);
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    // The connection is read before Rollback because a finished transaction may no
                    // longer report its connection. It is disposed here because it would otherwise
                    // stay open after the failure.
                    IDbConnection conn = tran.Connection;
                    try { tran.Rollback(); } catch { }
                    if (conn != null) conn.Dispose();
                }
                // message receives whatever the logging call returns, and false tells the caller
                // nothing was committed.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("NaHuaSuanHelper", "BranchOpen.cannot open the branch!" + ex.ToString());
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NaHuaSuanSettingInfo GetBestPayInfo()
        {
            // message is filled only to satisfy the call below and is not passed back to the
            // caller.
            string message;
            // When loading fails the partly filled object is returned but not cached, so loading
            // is tried again on the next call.
            if (bestpay == null)
            {
                message = "";
                NaHuaSuanSettingInfo info;
                if (!GetDatabaseSettingInfo(out info, ref message))
                {
                    // info is never null here, because GetDatabaseSettingInfo creates it before it
                    // can fail.
                    return info;
                }
                bestpay = info;
            }
            return bestpay;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Close(ref string message)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                ProductType pt = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (pt)
                {
                    case ProductType.ZhongXinMendianBak:
                        // Takes the handPay row count in its own query, before the copy below, and
                        // stores it as text in HandPayCount. A null result becomes an empty
                        // string.
                        Object count = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT COUNT(*) FROM handPay", new IDbDataParameter[0]);
                        String bak_table = count!=null?count.ToString():"";
                        strSql.Append("\r\n");
                        strSql.Append(string.Format(@"update MidSetting set StringValue=null where Name='" + MidSetting.BranchMiddleWareUrl + "' and UID=5;"));
                        // Drops the previous backup table and recreates it with SELECT INTO, so
                        // each Close replaces the earlier snapshot of handPay.
                        strSql.Append("\r\nif OBJECT_ID('handPay_A7R') is not null begin drop table handPay_A7R end");
                        strSql.Append("\r\nselect * into handPay_A7R from handPay");
                        strSql.Append(";");
                        strSql.Append("\r\n");
                        strSql.Append(string.Format(@"update MidSetting set StringValue=null where Name='" + MidSetting.MiddleWareUrl + "' and UID=5;"));
                        strSql.Append("\r\n");
                        strSql.Append("update MidSetting set StringValue='" + EscapeSql(bak_table) + "' where Name='HandPayCount' and UID=5;");
                        break;
                    case ProductType.ZhongXinMendian:
                        // Returns at once without touching the database and leaves message
                        // unchanged.
                        return true;
                    default:
                        Object value = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select StringValue from MidSetting where Name='" + MidSetting.MiddleWareUrl + "' and UID is null", new IDbDataParameter[0]);
                        String url = value != null ? value.ToString() : "";
                        strSql.Append("\r\n");
                        strSql.Append(string.Format(@"update MidSetting set StringValue=null where Name='" + MidSetting.BranchMiddleWareUrl + "' and UID=5;"));
                        // IsOpenBranch is kept in two columns. Both are cleared here, matching
                        // what SaveSetting writes: StringValue 'false' and BoolValue 0.
                        strSql.Append("\r\nupdate MidSetting set StringValue='false'");
                        strSql.Append(" where Name='" + MidSetting.IsOpenBranch + "'");
                        strSql.Append(" and UID=5;");
                        strSql.Append("\r\n");
                        strSql.Append(string.Format(@"update MidSetting set BoolValue=0 where Name='" + MidSetting.IsOpenBranch + "' and UID=5;"));
                        strSql.Append("\r\n");
                        strSql.Append(string.Format(@"update MidSetting set StringValue='{0}' where Name='" + MidSetting.MiddleWareUrl + "' and UID=5;", EscapeSql(url)));
                        break;
                }
                // Runs without a transaction, unlike BranchOpen and SaveSetting. Statements that
                // ran before a failing one are therefore not rolled back.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strSql.ToString(), null);
                message = "分店模式已关闭";
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the error is returned as raw exception text and is not
                // logged.
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 从数据库中获取设置信息
        /// </summary>
        /// <param name="nahusauan"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDatabaseSettingInfo(out NaHuaSuanSettingInfo nahusauan, ref string message)
        {
            // Created before the try, so the out value is non-null even when loading fails
            // partway. Fields set before the failure are kept.
            nahusauan = new NaHuaSuanSettingInfo();
            try
            {
                // Seeds both URLs from the system option defaults, so they keep a value when
                // MidSetting has no matching row. For the branch URL, the literal "{0}" is removed
                // from the default.
                nahusauan.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue(MidSetting.MiddleWareUrl, "");
                nahusauan.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue(MidSetting.BranchMiddleWareUrl, "").Replace("{0}", "");
                // There is no ORDER BY. When both a UID-null row and a UID=5 row carry the same
                // Name, the row that comes later in the result overwrites the earlier one.
                string strSql = @"SELECT * FROM MidSetting where uid is null or uid=5";
                DataTable dt = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(strSql, null).Tables[0];
                foreach (DataRow row in dt.Rows)
                {
                    // The switch matches names exactly after trimming. Rows with any other name
                    // fall through and are ignored.
                    string Name = (row["Name"]).ToString().Trim();
                    switch (Name) 
                    {
                        case MidSetting.MiddleWareUrl:
                            nahusauan.MiddleWareUrl = (row["StringValue"]).ToString().Trim().Replace("\r", "").Replace("\n", "");
                            continue;
                        case MidSetting.MerchantId:
                            nahusauan.MerchantId = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.Encoding:
                            // An empty or unknown encoding name throws here, which ends the whole
                            // load with false. A null StringValue reads as "" and throws too.
                            nahusauan.Encoding = System.Text.Encoding.GetEncoding((row["StringValue"]).ToString().Trim());
                            continue;
                        case MidSetting.Key:
                            nahusauan.Key = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.Version:
                            nahusauan.Version = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.MainUrl:
                            nahusauan.MainUrl = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.SyncUrl:
                            nahusauan.SyncUrl = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.ShopId:
                            nahusauan.ShopID = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.ShopName:
                            nahusauan.ShopName = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.ShopKey:
                            nahusauan.ShopKey = (row["StringValue"]).ToString().Trim();
                            continue;
                        case MidSetting.BranchMiddleWareUrl:
                            nahusauan.BranchMiddleWareUrl = (row["StringValue"]).ToString().Trim().Replace("\r", "").Replace("\n", "");
                            continue;
                        case MidSetting.IsOpenBranch:
                            // The comparison is case-sensitive, so "True" reads as false.
                            // SaveSetting always writes lowercase 'true' or 'false'.
                            nahusauan.IsOpenBranch = (row["StringValue"]).ToString().Trim() == "true";
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("NaHuaSuanHelper", "获取数据库设置时发生错误" + ex.ToString());
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveSetting(NaHuaSuanSettingInfo nahusauan, ref string message)
        {
            StringBuilder strSql = null;
            IDbTransaction tran = null;
            try
            {
                // BranchOpen commits the branch URL in its own transaction before this batch
                // starts. If the batch below then fails, that URL stays written.
                if (nahusauan.IsOpenBranch)
                {
                    if (!BranchOpen(nahusauan.BranchMiddleWareUrl, ref message))
                    {
                        return false;
                    }
                }

                strSql = new StringBuilder();
                strSql.Append("SET NOCOUNT ON");
                strSql.Append(";\r\n");

                // Each field becomes one UPDATE on its UID=5 row. A missing row is simply not
                // updated, and no error is raised.
                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.MiddleWareUrl)));
                strSql.Append(" where Name='" + MidSetting.MiddleWareUrl + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.MerchantId)));
                strSql.Append(" where Name='" + MidSetting.MerchantId + "' and UID=5");
                strSql.Append(";\r\n");

                // The encoding is saved by its BodyName so that GetDatabaseSettingInfo can pass it
                // back to Encoding.GetEncoding. A null Encoding throws here and the method returns
                // false.
                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.Encoding.BodyName)));
                strSql.Append(" where Name='" + MidSetting.Encoding + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.Key)));
                strSql.Append(" where Name='" + MidSetting.Key + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.Version)));
                strSql.Append(" where Name='" + MidSetting.Version + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.MainUrl)));
                strSql.Append(" where Name='" + MidSetting.MainUrl + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.SyncUrl)));
                strSql.Append(" where Name='" + MidSetting.SyncUrl + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.ShopID)));
                strSql.Append(" where Name='" + MidSetting.ShopId + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.ShopName)));
                strSql.Append(" where Name='" + MidSetting.ShopName + "' and UID=5");
                strSql.Append(";\r\n");

                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.ShopKey)));
                strSql.Append(" where Name='" + MidSetting.ShopKey + "' and UID=5");
                strSql.Append(";\r\n");

                // Writes both columns from one flag. For IsOpenBranch true the text is
                // "BoolValue=1, StringValue=case when 1=1 then 'true' else 'false' end", which
                // stores 1 and 'true'.
                strSql.Append(string.Format(@"update MidSetting set BoolValue={0}, StringValue=case when {0}=1 then 'true' else 'false' end", (nahusauan.IsOpenBranch ? 1 : 0)));
                strSql.Append(" where Name='" + MidSetting.IsOpenBranch + "' and UID=5");
                strSql.Append(";\r\n");

                // The branch URL is written again here, even when BranchOpen has already set it,
                // so the value is also saved when branch mode is off.
                strSql.Append(string.Format(@"update MidSetting set StringValue='{0}'", EscapeSql(nahusauan.BranchMiddleWareUrl)));
                strSql.Append(" where Name='" + MidSetting.BranchMiddleWareUrl + "' and UID=5");
                strSql.Append(";");

                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, strSql.ToString(), null);
                // message is set before Commit. If Commit throws, the catch replaces it with the
                // logged error.
                message = "设置已保存";
                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    IDbConnection conn = tran.Connection;
                    try { tran.Rollback(); } catch { }
                    if (conn != null) conn.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("NaHuaSuanHelper", "向数据库保存设置时发生错误" + ex.ToString());
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
            }
            return true;
        }

        private static string EscapeSql(object value)
        {
            // Doubles single quotes so a value stays inside its SQL string literal. For example,
            // it's becomes it''s. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
