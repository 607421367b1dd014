/*
 * Reads, writes and clears the 云闪付 payment settings kept as CtrlCode/CtrlValue rows, choosing the
 * table by the running product type. Store uses T_Client_CtrlDict, Market mixes T_Client_CtrlDict
 * and Sys_BusiConfig, and every other product uses Sys_BusiConfig. GetDatabaseYunPayInfo loads the
 * rows into a YunPaySettingInfo, and SaveYunPaySetting writes one back, first calling
 * BranchOpenYunPay when branch mode is on. CloseYunPay switches the feature off, and GetBranchList
 * supplies the first-level stores to choose from. Every public method catches its own exceptions
 * and reports them through a false return and the ref message text.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.YunPay
{
    /// <summary>
    /// 云闪付助手
    /// </summary>
    internal class YunPayHelper
    {
        /// <summary>
        /// Process-wide instance, kept as object and cast back by the _YunPayHelper getter; created
        /// once when the type is first used.
        /// </summary>
        private static object _yunPayHelper = new YunPayHelper();

        /// <summary>
        /// Swaps in a fresh instance, which drops the settings cached in _YunPay; callers that
        /// stored the old instance keep using it.
        /// </summary>
        public static void Reload()
        {
            _yunPayHelper = new YunPayHelper();
        }

        public static YunPayHelper _YunPayHelper
        {
            get { return (YunPayHelper)_yunPayHelper; }
        }

        /// <summary>
        /// Set at the end of GetDatabaseYunPayInfo, and only when that call succeeds, so a failed
        /// read leaves the previous settings in place.
        /// </summary>
        private object _YunPay;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string ToSqlText(string value)
        {
            // Doubling each quote keeps the value inside the surrounding '...' literal, e.g. a'b
            // becomes a''b; null passes through, and string.Format then writes it as an empty
            // string, so a null field is saved as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将分支服务器返回的云闪付配置文件存入数据库
        /// </summary>
        /// <param name="url">分支服务器返回的配置</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool BranchOpenYunPay(string url, ref string message)
        {
            // Market products return true at once and write nothing, so SaveYunPaySetting
            // continues as if the branch step had succeeded.
            try
            {
                StringBuilder sql = new StringBuilder();
                ProductType prodType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (prodType)
                {
                    case ProductType.Store:
                        // Each statement ends with a SQL line comment ("--17"), so the trailing
                        // \r\n is required: without it the next update would become part of that
                        // comment and never run.
                        sql.Append("\r\n");
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue = '0' where CtrlCode = 'TigerPayOnOffMode' --" + 17 + "\r\n"));
                        sql.Append("\r\n");
                        // Store keeps the branch address under YunPayUrl, while other products use
                        // TigerPayUrl; both set TigerPayOnOffMode to 0 first.
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue = '{0}' where CtrlCode = 'YunPayUrl' --" + 17 + "\r\n", ToSqlText(url)));
                        break;
                    case ProductType.Market:
                        return true;
                    default:
                        sql.Append("\r\n");
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue = '0' where CtrlCode = 'TigerPayOnOffMode' --" + 17 + "\r\n"));
                        sql.Append("\r\n");
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue = '{0}' where CtrlCode = 'TigerPayUrl' --" + 17 + "\r\n", ToSqlText(url)));
                        break;
                }

                // Both updates run in one transaction and commit together; the rows must already
                // exist, because UPDATE creates no missing CtrlCode row.
                IDbTransaction dt = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(dt, sql.ToString(), null);
                dt.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // The message returned to the caller is whatever the error-log writer returns, not
                // the raw exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("BranchOpenYunPay", "将分支服务器返回的云闪付配置文件存入数据库出现异常:" + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// 云闪付下线
        /// TRUE：下线云闪付成功；FALSE：下线云闪付失败
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CloseYunPay(ref string message)
        {
            // Unlike the other writers, this runs without an explicit transaction and does not log
            // its error; the caller only receives ex.ToString() in message.
            try
            {
                StringBuilder sql = new StringBuilder();
                ProductType prodType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                switch (prodType)
                {
                    // Store and other products both set TigerPayEnable and TigerPayOnOffMode to 0,
                    // only the table differs; for Market nothing changes and message is left
                    // untouched.
                    case ProductType.Store:
                        sql.Append("\r\n");
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue = '0' where CtrlCode = 'TigerPayEnable' --" + 17 + "\r\n"));
                        sql.Append("\r\n");
                        sql.Append("update T_Client_CtrlDict set CtrlValue = '0' where CtrlCode = 'TigerPayOnOffMode'");
                        sql.Append("\r\n");
                        break;
                    case ProductType.Market:
                        return true;
                    default:
                        sql.Append("\r\n");
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue = '0' where CtrlCode = 'TigerPayOnOffMode' --" + 17 + "\r\n"));
                        sql.Append("\r\n");
                        sql.Append("update Sys_BusiConfig set CtrlValue = '0' where CtrlCode = 'TigerPayEnable'");
                        sql.Append("\r\n");
                        break;
                }
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql.ToString(), null);
                // Reached only after ExecuteNonQuery returns, so the success text is never set on
                // a failed update.
                message = "云闪付下线成功！";

                return true;
            }
            catch (Exception ex)
            {
                message = ex.ToString();

                return false;
            }
        }

        /// <summary>
        /// 获取数据库中云闪付设置参数
        /// </summary>
        /// <param name="YunPay">YunPaySettingInfo</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseYunPayInfo(out YunPaySettingInfo YunPay, ref string message)
        {
            // A fresh object is created before the try, so the out value is never null even when
            // reading fails.
            YunPay = new YunPaySettingInfo();
            try
            {
                // MiddleWareUrl starts from the TigerPayUrl option and may be overwritten by rows
                // read below.
                YunPay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("TigerPayUrl", "");
                YunPay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchTigerPayUrl", "").Replace("TigerPay", "");

                string _sql = "";
                // Only Store reads T_Client_CtrlDict grouped by GroupCode; Market and all other
                // products read Sys_BusiConfig grouped by CtrlClass.
                ProductType prodType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (prodType)
                {
                    case ProductType.Store:
                        _sql = "select CtrlCode,CtrlValue from T_Client_CtrlDict where CtrlCode not in ('TigerPayEnable','TigerPayOnOffMode','TigerPayUrl','YunPayEnable','YunPayOnOffMode','YunPayUrl') and GroupCode = 'YunPay'";
                        break;
                    default:
                        _sql = "select CtrlCode,CtrlValue from Sys_BusiConfig where CtrlCode not in ('TigerPayEnable','TigerPayOnOffMode','TigerPayUrl','YunPayEnable','YunPayOnOffMode','YunPayUrl') and CtrlClass = 'YunPay'";
                        break;
                }

                // Rows are matched by trimmed CtrlCode, and codes not listed below are ignored, so
                // extra configuration rows do no harm.
                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(_sql, null).Tables[0].Rows)
                {
                    string _ctrlCode = row["CtrlCode"].ToString().Trim();
                    switch (_ctrlCode)
                    {
                        case "TigerPayUrl":
                            YunPay.MiddleWareUrl = row["CtrlValue"].ToString().Trim().Replace("\r\n", "").Replace(" ", "");
                            break;
                        case "BranchTigerPayUrl":
                            // URL values also lose every space and line break, not just the outer
                            // ones, so an address split across lines in the table still joins into
                            // one.
                            YunPay.BranchMiddleWareUrl = row["CtrlValue"].ToString().Trim().Replace("\r\n", "").Replace(" ", "");
                            break;
                        case "TigerPayEnable":
                            YunPay.IsOpenBranch = row["CtrlValue"].ToString().Trim() == "0";
                            break;
                        case "AccessType":
                            // AccessType is read from its own row here, but SaveYunPaySetting
                            // writes it under TigerPayOnOffMode, so a save followed by a reload
                            // does not bring it back from that row.
                            YunPay.AccessType = row["CtrlValue"].ToString().Trim();
                            break;
                        case "AccInsCode":
                            YunPay.AccInsCode = row["CtrlValue"].ToString().Trim();
                            break;
                        case "MerCatCode":
                            YunPay.MerCatCode = row["CtrlValue"].ToString().Trim();
                            break;
                        case "MerId":
                            YunPay.MerId = row["CtrlValue"].ToString().Trim();
                            break;
                        case "MerName":
                            YunPay.MerName = row["CtrlValue"].ToString().Trim();
                            break;
                        case "SignCertPath":
                            YunPay.SignCertPath = row["CtrlValue"].ToString().Trim();
                            break;
                        case "SignCertPwd":
                            YunPay.SignCertPwd = row["CtrlValue"].ToString().Trim();
                            break;
                        case "SubMerId":
                            YunPay.SubMerId = row["CtrlValue"].ToString().Trim();
                            break;
                        case "SubMerName":
                            YunPay.SubMerName = row["CtrlValue"].ToString().Trim();
                            break;
                        case "SubMerAbbr":
                            YunPay.SubMerAbbr = row["CtrlValue"].ToString().Trim();
                            break;
                        case "YunPayUrl":
                            YunPay.YunPayUrl = row["CtrlValue"].ToString().Trim();
                            break;
                    }
                }

                // Caching happens after every row has been applied, so _YunPay never holds a
                // half-filled object.
                _YunPay = YunPay;
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("GetDatabaseYunPayInfo", "获取数据库中关于云闪付的配置文件出现异常:" + ex.ToString());
                // Any values read before the exception are discarded, so callers get empty
                // settings rather than a mix.
                YunPay = new YunPaySettingInfo();

                return false;
            }
        }

        /// <summary>
        /// 获取一级门店列表
        /// </summary>
        /// <param name="branchs"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetBranchList(ref List<ListSource> branchs, ref string message)
        {
            // The incoming list is replaced, not cleared, so any list the caller passed in is left
            // unchanged and is no longer referenced.
            branchs = new List<ListSource>();
            try
            {
                string _sql = "";
                ProductType prodType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (prodType)
                {
                    case ProductType.Store:
                        // Each query selects the name first and the code second, because the loop
                        // below reads the columns by position, 0 and 1.
                        _sql = "select StoreName,LowerStoreCode from T_BasicInfo_StoreSetting where HeadStore = '1' and StoreType in ('A','B','C')";
                        break;
                    case ProductType.Market:
                        // Market treats shops of type A, B or X that have an empty ParentShopNo as
                        // first-level; a NULL parent does not match ''.
                        _sql = "select ShopName,ShopNo from T_BasicInfo_ShopInfo where ShopType in ('A','B','X') and ParentShopNo = ''";
                        break;
                    default:
                        _sql = "select StoreName,StoreCode from T_BasicInfo_Store where HeadStore = '1'";
                        break;
                }

                // Only the first result table is read; an empty result gives an empty list and
                // still returns true.
                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(_sql, null).Tables[0].Rows)
                {
                    branchs.Add(new ListSource()
                    {
                        Name = row[0].ToString().Trim(),
                        Value = row[1].ToString().Trim()
                    });
                }

                return true;
            }
            catch (Exception ex)
            {
                message = "获取门店列表出现异常：" + ex.ToString();

                return false;
            }
        }

        /// <summary>
        /// 保存设置参数
        /// </summary>
        /// <param name="tigerpay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveYunPaySetting(YunPaySettingInfo tigerpay, ref string message)
        {
            try
            {
                // The branch step runs first and commits in its own transaction, so its updates
                // stay even if the batch below later throws.
                if (tigerpay.IsOpenBranch)
                {
                    // A false result already carries the logged error text in message, so it is
                    // returned without being changed.
                    if (!BranchOpenYunPay(tigerpay.BranchMiddleWareUrl, ref message))
                    {
                        return false;
                    }
                }

                StringBuilder sql = new StringBuilder();
                ProductType prodType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // Statements below touch some of the same rows as BranchOpenYunPay, and because
                // they run later their values win: TigerPayOnOffMode ends as AccessType rather
                // than 0, and the branch URL written to YunPayUrl (Store) or TigerPayUrl (other
                // products) is replaced by the form's value.
                switch (prodType)
                {
                    case ProductType.Store:
                        // Statements are separated only by \r\n, so the whole batch goes to the
                        // database as one command text; each value passes through ToSqlText before
                        // being embedded.
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='TigerPayUrl'\r\n", ToSqlText(tigerpay.MiddleWareUrl)));
                        // AccessType is stored under TigerPayOnOffMode, not under an AccessType
                        // row.
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='TigerPayOnOffMode'\r\n", ToSqlText(tigerpay.AccessType)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='AccInsCode'\r\n", ToSqlText(tigerpay.AccInsCode)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='MerCatCode'\r\n", ToSqlText(tigerpay.MerCatCode)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='MerId'\r\n", ToSqlText(tigerpay.MerId)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='MerName'\r\n", ToSqlText(tigerpay.MerName)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='SignCertPath'\r\n", ToSqlText(tigerpay.SignCertPath)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='SignCertPwd'\r\n", ToSqlText(tigerpay.SignCertPwd)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='SubMerId'\r\n", ToSqlText(tigerpay.SubMerId)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='SubMerName'\r\n", ToSqlText(tigerpay.SubMerName)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='SubMerAbbr'\r\n", ToSqlText(tigerpay.SubMerAbbr)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='YunPayUrl'\r\n", ToSqlText(tigerpay.YunPayUrl)));
                        // This is a SQL comment that records 1 or 0 in the batch text and changes
                        // no data.
                        sql.Append(string.Format("--开启挂载服务器的开关:{0}\r\n", (tigerpay.IsOpenBranch ? 1 : 0)));
                        // BranchTigerPayUrl is written only in branch mode; otherwise the stored
                        // branch address keeps its previous value.
                        if (tigerpay.IsOpenBranch)
                            sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='BranchTigerPayUrl'\r\n", ToSqlText(tigerpay.BranchMiddleWareUrl)));
                        // The test merchant id is cleared to '' on every save, whatever the form
                        // contains.
                        sql.Append("update T_Client_CtrlDict set CtrlValue='' where CtrlCode='TigerPayTestMerchantid'\r\n");
                        break;
                    case ProductType.Market:
                        // Market writes the URL, the on/off mode, the branch URL and the test
                        // merchant id to T_Client_CtrlDict, but the merchant and certificate
                        // fields to Sys_BusiConfig.
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='TigerPayUrl'\r\n", ToSqlText(tigerpay.MiddleWareUrl)));
                        sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='TigerPayOnOffMode'\r\n", ToSqlText(tigerpay.AccessType)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='AccInsCode'\r\n", ToSqlText(tigerpay.AccInsCode)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerCatCode'\r\n", ToSqlText(tigerpay.MerCatCode)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerId'\r\n", ToSqlText(tigerpay.MerId)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerName'\r\n", ToSqlText(tigerpay.MerName)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SignCertPath'\r\n", ToSqlText(tigerpay.SignCertPath)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SignCertPwd'\r\n", ToSqlText(tigerpay.SignCertPwd)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerId'\r\n", ToSqlText(tigerpay.SubMerId)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerName'\r\n", ToSqlText(tigerpay.SubMerName)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerAbbr'\r\n", ToSqlText(tigerpay.SubMerAbbr)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='YunPayUrl'\r\n", ToSqlText(tigerpay.YunPayUrl)));
                        sql.Append(string.Format("--开启挂载服务器的开关:{0}\r\n", (tigerpay.IsOpenBranch ? 1 : 0)));
                        if (tigerpay.IsOpenBranch)
                            sql.Append(string.Format("update T_Client_CtrlDict set CtrlValue='{0}' where CtrlCode='BranchTigerPayUrl'\r\n", ToSqlText(tigerpay.BranchMiddleWareUrl)));
                        sql.Append("update T_Client_CtrlDict set CtrlValue='' where CtrlCode='TigerPayTestMerchantid'\r\n");
                        break;
                    default:
                        // Other products write every row, including the branch URL and the test
                        // merchant id, to Sys_BusiConfig.
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='TigerPayUrl'\r\n", ToSqlText(tigerpay.MiddleWareUrl)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='TigerPayOnOffMode'\r\n", ToSqlText(tigerpay.AccessType)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='AccInsCode'\r\n", ToSqlText(tigerpay.AccInsCode)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerCatCode'\r\n", ToSqlText(tigerpay.MerCatCode)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerId'\r\n", ToSqlText(tigerpay.MerId)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='MerName'\r\n", ToSqlText(tigerpay.MerName)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SignCertPath'\r\n", ToSqlText(tigerpay.SignCertPath)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SignCertPwd'\r\n", ToSqlText(tigerpay.SignCertPwd)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerId'\r\n", ToSqlText(tigerpay.SubMerId)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerName'\r\n", ToSqlText(tigerpay.SubMerName)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='SubMerAbbr'\r\n", ToSqlText(tigerpay.SubMerAbbr)));
                        sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='YunPayUrl'\r\n", ToSqlText(tigerpay.YunPayUrl)));
                        sql.Append(string.Format("--开启挂载服务器的开关:{0}\r\n", (tigerpay.IsOpenBranch ? 1 : 0)));
                        if (tigerpay.IsOpenBranch)
                            sql.Append(string.Format("update Sys_BusiConfig set CtrlValue='{0}' where CtrlCode='BranchTigerPayUrl'\r\n", ToSqlText(tigerpay.BranchMiddleWareUrl)));
                        sql.Append("update Sys_BusiConfig set CtrlValue='' where CtrlCode='TigerPayTestMerchantid'\r\n");
                        break;
                }

                // All updates commit as one unit; UPDATE only changes existing rows, so a CtrlCode
                // with no row in the table is silently not saved.
                IDbTransaction dt = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(dt, sql.ToString(), null);
                // Set before Commit, but if Commit throws, the catch replaces this text with the
                // logged error.
                message = "云闪付设置参数保存成功！";
                dt.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged under the "GetDatabaseYunPayInfo" key, and message
                // receives the log writer's return value.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("GetDatabaseYunPayInfo", "更新数据库中关于云闪付的配置参数出现异常:" + ex.ToString());

                return false;
            }
        }
    }
}
