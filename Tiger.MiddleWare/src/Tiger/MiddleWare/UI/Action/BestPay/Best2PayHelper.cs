/*
 * Reads and writes the Best2Pay channel configuration in the database. That configuration is
 * stored as name/value rows in a Best2Pay table, plus a Best2PayUrl column on one
 * MiddleWareSetting row. GetDatabaseSettingInfo first takes middleware URLs from system options,
 * then overrides them from the table rows. SaveSetting writes the edited values back as one
 * batched SQL script, and it calls BranchOpen first when the branch option is on. Close resets the
 * MiddleWareSetting row from the Best2Pay table. The instance methods report failure by returning
 * false and putting text in the ref message.
 */
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility;
using System;
using System.Text;
using System.Data;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.BestPay
{
    /// <summary>
    /// Holds no instance state of its own; a shared instance lives in a static field and is exposed
    /// through _Best2PayHelper.
    /// </summary>
    class Best2PayHelper
    {
        #region Member Variables

        /// <summary>
        /// Key of the MiddleWareSetting row that BranchOpen and Close update; it is concatenated
        /// into the SQL as a quoted literal, so the filter reads ID = '4'.
        /// </summary>
        private const int ServerSettingId = 4;

        #endregion Member Variables


        #region Static

        private static Best2PayHelper _best2PayHelper = new Best2PayHelper();

        /// <summary>
        /// Replaces the shared instance with a new one; since the class has no fields besides the
        /// constant, later readers of _Best2PayHelper get an equivalent object.
        /// </summary>
        public static void Reload()
        {
            _best2PayHelper = new Best2PayHelper();
        }

        public static Best2PayHelper _Best2PayHelper { get { return _best2PayHelper; } }

        #endregion Static

        /// <summary>
        /// 分支机构启用
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool BranchOpen(string url, ref string message)
        {
            // Both updates to the same setting row run as one script in one transaction, so the
            // timestamp and the new URL are committed together by the Commit below.
            IDbTransaction trans = null;
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("-- 分支机构启用\r\n");
                strSql.Append(string.Format("update MiddleWareSetting set Date_Updated = getdate() where ID = '" + ServerSettingId + "'"));
                strSql.Append("\r\n");
                // SqlText doubles single quotes, so a URL such as a'b is written as a''b inside
                // the literal.
                strSql.Append(string.Format("update MiddleWareSetting set Best2PayUrl = '{0}' where ID = '" + ServerSettingId + "';", SqlText(url)));

                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();

                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, strSql.ToString());

                trans.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // The logging call's return value becomes the message for the caller; the
                // exception is not rethrown.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Best2PayHelper", "启用分支机构失败：" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 关闭通道
        /// </summary>
        /// <returns></returns>
        public bool Close(ref string message)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The product type picks the SQL: Plaza qualifies each table with the
                // TigerPlazaSoftWare database, Parent returns true without touching anything, and
                // every other type uses unqualified names.
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                Object obj;
                string url;

                if (type == ProductType.Plaza)
                {
                    // The scalar is the ID of a Best2Pay row with State = 1; a null result leaves
                    // url empty, so Best2PayUrl is then written as ''.
                    obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT ID FROM TigerPlazaSoftWare.dbo.Best2Pay WHERE State = 1", new IDbDataParameter[0]);

                    if (obj != null)
                        url = obj.ToString();

                    else
                        url = "";

                    strSql.Append("\r\n");
                    strSql.Append(string.Format("update TigerPlazaSoftWare.dbo.MiddleWareSetting set Date_Updated = getdate() where ID = '" + ServerSettingId + "'"));
                    strSql.Append("\r\n-- 关闭通道");
                    strSql.Append("\r\n");
                    strSql.Append("-- 恢复默认地址");
                    strSql.Append("\r\n");
                    strSql.Append(string.Format("-- ID = '" + ServerSettingId + "'"));
                    strSql.Append("\r\n");
                    strSql.Append("update TigerPlazaSoftWare.dbo.MiddleWareSetting set Best2PayUrl = '" + SqlText(url) + "' where ID = '" + ServerSettingId + "'");
                }

                else if (type == ProductType.Parent)
                    return true;

                else
                {
                    obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT ID FROM Best2Pay WHERE State = 1", new IDbDataParameter[0]);

                    if (obj != null)
                        url = obj.ToString();

                    else
                        url = "";

                    strSql.Append("\r\n");
                    strSql.Append(string.Format("update MiddleWareSetting set Date_Updated = getdate() where ID = '" + ServerSettingId + "'"));
                    strSql.Append("\r\n-- 关闭通道");
                    strSql.Append("\r\n");
                    strSql.Append(" ");
                    strSql.Append("\r\n");
                    strSql.Append(string.Format("-- ID = '" + ServerSettingId + "';"));
                    strSql.Append("\r\n");
                    strSql.Append(string.Format("update MiddleWareSetting set Best2PayUrl = '{0}' where ID = '" + ServerSettingId + "'", SqlText(url)));
                }

                // Unlike BranchOpen and SaveSetting, this runs without a transaction.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strSql.ToString());

                // The success text tells the user to restart the service (or the computer) for the
                // new settings to take effect.
                message = "请重启服务（或重启电脑）后新设置才能生效。";

                return true;
            }
            catch (Exception ex)
            {
                // Failures return the raw exception text instead of going through the database
                // error log.
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 取得Best2Pay信息配置
        /// </summary>
        /// <param name="bestPay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseSettingInfo(out Best2PaySettingInfo bestPay, ref string message)
        {
            string name;


            // bestPay is assigned before the try so the out parameter holds an object even when
            // reading fails partway.
            bestPay = new Best2PaySettingInfo();

            try
            {
                // Defaults come from system options before the table is read; rows named
                // MiddleWareUrl or BranchMiddleWareUrl later overwrite them.
                bestPay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("21", "");

                bestPay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("33", "").Replace("http://+:777/","");

                string bestpayTable = "";


                // Rows come back ordered by state descending; if a name appears more than once,
                // the last row read wins.
                bestpayTable = "SELECT * FROM Best2Pay ORDER BY state DESC";


                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(bestpayTable, null);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    name = row["name"].ToString().Trim();

                    // Names not listed in this switch are ignored.
                    switch (name)
                    {
                        case "MiddleWareUrl":

                            bestPay.MiddleWareUrl = row["value"].ToString().Trim().Replace("http://", "").Replace("https://", "");

                            break;

                        case "BranchMiddleWareUrl":

                            bestPay.BranchMiddleWareUrl = row["value"].ToString().Trim().Replace("http://", "").Replace("https://", "");

                            break;

                        case "IsOpenBranch":

                            // Only the exact text 1 counts as enabled; anything else, including an
                            // empty value, gives false.
                            bestPay.IsOpenBranch = row["value"].ToString().Trim() == "1";

                            break;

                        case "SignCertPwd":

                            bestPay.SignCertPwd = row["value"].ToString().Trim();

                            break;

                        case "SignCertPath":

                            bestPay.SignCertPath = row["value"].ToString().Trim();

                            break;

                        case "url":

                            bestPay.BestPayUrl = row["value"].ToString().Trim();

                            break;

                        case "MerchantId":

                            bestPay.MerchantId = row["value"].ToString().Trim();

                            break;

                        case "Encoding":

                            // GetEncoding throws on an unknown name, which ends the loop in the
                            // catch, so the method returns false.
                            bestPay.Encoding = System.Text.Encoding.GetEncoding(row["value"].ToString().Trim());

                            break;

                        case "LedgerDetail":

                            bestPay.LedgerDetail = row["value"].ToString().Trim();

                            break;
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Best2PayHelper", "取得配置信息失败：" + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        /// <param name="bestPay"></param>
        /// <returns></returns>
        public bool SaveSetting(Best2PaySettingInfo bestPay, ref string message)
        {

            StringBuilder strSql;

            try
            {
                // BranchOpen commits its own transaction first, so the setting row is already
                // updated even if the batch below fails.
                if (bestPay.IsOpenBranch)
                {

                    if (!BranchOpen(bestPay.BranchMiddleWareUrl, ref message))
                        return false;
                }

                strSql = new StringBuilder();

                //修改各通道路径
                strSql.Append("-- 中间件地址");
                strSql.Append("\r\n");
                // Each setting is an update of the row with that name; a name with no existing row
                // stays absent because no insert is issued.
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'MiddleWareUrl'", SqlText(bestPay.MiddleWareUrl)));

                // 商户号
                strSql.Append("\r\n-- 商户号");
                strSql.Append("\r\n");
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'MerchantId'", SqlText(bestPay.MerchantId)));

                // 编码
                strSql.Append("\r\n-- 编码");
                strSql.Append("\r\n");
                // The encoding is stored by its BodyName, which GetDatabaseSettingInfo later
                // passes back to Encoding.GetEncoding; a null Encoding throws here and the method
                // returns false.
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'Encoding'", bestPay.Encoding.BodyName));

                // 商户私钥证书口令
                strSql.Append("\r\n-- 商户私钥证书口令");
                strSql.Append("\r\n");
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'SignCertPwd'", SqlText(bestPay.SignCertPwd)));

                strSql.Append("\r\n-- 支付地址");
                strSql.Append("\r\n");
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'url'", SqlText(bestPay.BestPayUrl)));

                strSql.Append("\r\n-- 更新时间");
                strSql.Append("\r\n");
                // SQL Server style 120 yields yyyy-mm-dd hh:mi:ss, exactly 19 characters, which
                // fits varchar(19).
                strSql.Append(string.Format("update Best2Pay set value = convert(varchar(19), getdate(), 120) where name = 'Date_Updated'"));

                // 商户私钥证书文件
                strSql.Append("\r\n-- 商户私钥证书文件");
                strSql.Append("\r\n");
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'SignCertPath'", SqlText(bestPay.SignCertPath)));

                // 记账流水明细
                strSql.Append("\r\n-- 记账流水明细");
                strSql.Append("\r\n");
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'LedgerDetail'", SqlText(bestPay.LedgerDetail)));

                strSql.Append("\r\n-- 分支机构启用");
                strSql.Append("\r\n");
                // Stored as 1 or 0, matching the == "1" test on read.
                strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'IsOpenBranch'", bestPay.IsOpenBranch ? 1 : 0));

                strSql.Append("\r\n-- 分支机构地址");

                // The branch URL is written only when the branch is enabled; when it is disabled,
                // the stored URL is kept.
                if (bestPay.IsOpenBranch)
                {
                    strSql.Append("\r\n");
                    strSql.Append(string.Format("update Best2Pay set value = '{0}' where name = 'BranchMiddleWareUrl'", SqlText(bestPay.BranchMiddleWareUrl)));
                }

                strSql.Append(";");
                strSql.Append("\r\n");
                strSql.Append("-- ");
                strSql.Append("保存各通道配置");
                strSql.Append("\r\n");
                strSql.Append(" ");
                strSql.Append("\r\n");
                strSql.Append("-- 保存完成");
                strSql.Append(" ");
                strSql.Append("\r\n");

                IDbTransaction trans = GlobalHelper._Global.GetDBHelper().GetTransaction();

                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, strSql.ToString());

                // The message is set before Commit; if Commit throws, the catch overwrites it with
                // the logged error.
                message = "保存成功，请重启服务（或重启电脑）后新设置才能生效。";

                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Best2PayHelper", "保存设置信息失败：" + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// 取版本
        /// </summary>
        /// <returns></returns>
        public static string GetVersion()
        {
            // Static, so it can be called without the shared instance; it returns the version of a
            // state = 0 row, or an empty string when there is no row or any exception.
            string strSql = "";

            try
            {
                Object obj;

                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // Plaza reads through the TigerPlazaSoftWare database name, the same split Close
                // uses.
                if (type == ProductType.Plaza)
                    strSql = "select top 1 version from TigerPlazaSoftWare.dbo.Best2Pay where state = 0";

                else
                    strSql = "select top 1 version from Best2Pay where state = 0";

                obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(strSql, null);

                if (obj != null)
                    return obj.ToString();

                else
                    return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals; null stays null, and both
        /// string.Format and concatenation then insert nothing between the quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Constructor

        /// <summary>
        /// Public, so instances can also be created outside Reload.
        /// </summary>
        public Best2PayHelper()
        {

        }

        #endregion Constructor
    }
}
