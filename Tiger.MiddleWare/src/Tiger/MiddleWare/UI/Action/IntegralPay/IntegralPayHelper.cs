/*
 * Reads and writes integral payment settings, kept as IntegralPay rows of t_sys_option, through
 * one shared IntegralPayHelper instance that Reload replaces. SaveIntegralPaySetting builds a SQL
 * batch plus a list of single statements and runs both in one transaction. It also mirrors
 * selected options into t_sys_option_change and t_sys_option_branch. When the branch flag is set,
 * it hands its list to BranchOpenIntegralPay, which replays it against the branch table.
 * CloseIntegralPay switches the feature off, and GetDatabaseIntegralPayInfo reads the FromType 0
 * rows back into an IntegralPaySettingInfo. The four database methods catch their exceptions and
 * return false with text in message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using Tiger.Utility;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.IntegralPay
{
    /// <summary>
    /// 积分支付
    /// </summary>
    class IntegralPayHelper
    {
        /// <summary>
        /// 私有实例，用于单例
        /// </summary>
        private static Object _integralPayHelper = new IntegralPayHelper();

        private object _IntegralPay;
        #region "单例"

        /// <summary>
        /// 重置配置信息单实例
        /// </summary>
        public static void Reload()
        {
            // Callers reading _IntegralPayHelper afterwards get the new object, while references
            // taken earlier still point to the old one.
            _integralPayHelper = new IntegralPayHelper();
        }

        /// <summary>
        /// 配置信息单实例
        /// </summary>
        public static IntegralPayHelper _IntegralPayHelper
        {
            get
            {
                // The backing field is typed object, so a cast is needed; it cannot fail because
                // only IntegralPayHelper instances are assigned to that private field.
                return (IntegralPayHelper)_integralPayHelper;
            }
        }
        #endregion

        /// <summary>
        /// 转义写入SQL的文本
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Each backslash and single quote is doubled so the value stays inside a quoted SQL
            // literal; a\b'c becomes a\\b''c. Null comes back as null, which string.Format writes
            // as empty text.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 开启分店积分支付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool BranchOpenIntegralPay(List<string> sqls, string url, ref string message)
        {
            try
            {
                Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                //移除总店的接口配置
                sqls.Add(string.Format(@" DELETE FROM t_sys_option where OptionName = 'IntegralPayMiddleWareUrl' and ModuleName = 'IntegralPay' and FromType = 0  ", EscapeSql(url)));
                //插入当前总店的网站地址
                object cout = GlobalHelper._Global.GetDBHelper().ExecuteScalar(@" Select HttpAddress From t_sys_hqs_info ", new IDbDataParameter[0]);
                // A null scalar becomes empty text, so the insert below then stores an empty
                // address.
                string HttpAddress = cout == null ? "" : cout.ToString();
                // Both statements are appended to the caller's list, so after this call the
                // caller's sqls also contains them.
                sqls.Add(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IntegralPayMiddleWareUrl',N'{0}','IntegralPay',0) ", EscapeSql(HttpAddress)));
                // This is a second transaction, separate from the one SaveIntegralPaySetting
                // already committed, so a failure here leaves the main table's settings saved.
                IDbTransaction t = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // From SaveIntegralPaySetting, the list holds the four option inserts and, for the
                // listed editions, the table drop, create and copy statements; those contain no
                // t_sys_option text, so they run again unchanged and rebuild the consume tables a
                // second time.
                foreach (string sql in sqls)
                {
                    // Each statement in sqls has every "t_sys_option" substring replaced with
                    // "t_sys_option_branch" and is then run as it stands. Any name containing that text, such as t_sys_option_change, is
                    // renamed too. All of these run in one transaction that commits only after the
                    // loop finishes.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(t, sql.Replace("t_sys_option", "t_sys_option_branch"), null);
                }
                t.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is returned after a fixed method tag; unlike the read
                // and save methods, nothing is logged to the database here.
                message = @":BranchOpenIntegralPay" + ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 关闭积分支付设置
        /// </summary>
        /// <returns></returns>
        public bool CloseIntegralPay(ref string message)
        {
            try
            {
                // All statements go into one batch run by a single ExecuteNonQuery call with no
                // transaction passed.
                StringBuilder sb = new StringBuilder();
                sb.Append(@" UPDATE t_sys_option SET Optionvalue='0' WHERE OptionName = 'IsOpenIntegralPay' and ModuleName = 'IntegralPay' and FromType = 0;");
                // Only FromType 6 rows of the three amount options are removed; their FromType 0
                // rows stay.
                sb.Append(string.Format(@"DELETE FROM t_sys_option WHERE OptionName IN ('IntegralPayMinAmount','IntegralAmount','OrderAmountRate') and ModuleName = 'IntegralPay' and FromType = " + 6 + @"; "));
                sb.Append(@" UPDATE t_sys_option SET Optionvalue='0' WHERE OptionName = 'IsOpenIntegralPay' and ModuleName = 'IntegralPay' and FromType = 0;");
                sb.Append(string.Format(@" UPDATE t_sys_option SET Optionvalue='0' WHERE OptionName = 'IsOpenIntegralPay' and ModuleName = 'IntegralPay' and FromType = " + 6 + @"; "));
                // The branch table is emptied completely, not just its IntegralPay rows, then
                // refilled with the four listed options from t_sys_option for every FromType.
                sb.Append(" DELETE FROM t_sys_option_branch; ");
                sb.Append(" INSERT INTO t_sys_option_branch (OptionName, OptionValue, ModuleName, FromType) ");
                sb.Append(" Select OptionName, OptionValue, ModuleName, FromType From t_sys_option ");
                sb.Append(@" WHERE OptionName = 'IsOpenIntegralPay' OR OptionName = 'IntegralPayMinAmount' OR OptionName = 'IntegralAmount' OR OptionName = 'OrderAmountRate' ");
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sb.ToString(), null);
                // Message gets a fixed notice even on this success path; only the return value
                // tells whether the batch ran.
                message = @"分店与品牌版只能画面上关闭积分支付功能,设置保存失败";
                return true;
            }
            catch (Exception ex)
            {
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取积分设置信息
        /// </summary>
        /// <param name="lqb">积分支付设置信息</param>
        /// <param name="message">提示信息</param>
        /// <returns></returns>
        public bool GetDatabaseIntegralPayInfo(out IntegralPaySettingInfo lqb, ref string message)
        {
            string sTmp = "";
            // Assigned before the try so the out parameter is set on every path; after a parse
            // failure it keeps the fields filled before the bad row.
            lqb = new IntegralPaySettingInfo();
            try
            {
                // Both URLs are seeded from the stored option, with empty text as fallback;
                // matching rows in the loop below overwrite them.
                lqb.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("IntegralPayMiddleWareUrl", "");
                // The branch URL is the same value with every /IntegralPay_Interface occurrence
                // removed, so x/IntegralPay_Interface becomes x.
                lqb.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("IntegralPayMiddleWareUrl", "").Replace(@"/IntegralPay_Interface", ""); ;
                string strSql = "";
                strSql = @"Select OptionName,OptionValue From t_sys_option Where FromType = 0 And ModuleName = 'IntegralPay'";

                // If one OptionName appears in two rows, the later row's value wins.
                IEnumerator enumerator = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(strSql, null).Tables[0].Rows.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DataRow dataRow = (DataRow)enumerator.Current;
                    sTmp = dataRow["OptionName"].ToString().Trim();
                    switch (sTmp)
                    {
                        case "IntegralPayMiddleWareUrl":
                            // Trimming and removing CR and LF drops line breaks stored around or
                            // inside the URL.
                            lqb.MiddleWareUrl = dataRow["OptionValue"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                        case "IntegralPayBranchMiddleWareUrl":
                            lqb.BranchMiddleWareUrl = dataRow["OptionValue"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                        case "Integral":
                            // decimal.Parse uses the current culture and throws on empty or
                            // non-numeric text, which ends the loop and returns false through the
                            // catch.
                            lqb.Integral = decimal.Parse(dataRow["OptionValue"].ToString());
                            break;
                        case "IsOpenIntegralPay":
                            //是否启用积分消费
                            lqb.IsOpenBranch = dataRow["OptionValue"].ToString().Trim() == "1" ? true : false;
                            break;
                        case "IntegralPayMinAmount":
                            lqb.AllowUseMinAmount = decimal.Parse(dataRow["OptionValue"].ToString());
                            break;
                        case "IntegralAmount":
                            //设置允许积分抵付
                            lqb.IntegralAllowUse = decimal.Parse(dataRow["OptionValue"].ToString());
                            break;
                        case "OrderAmountRate":
                            lqb.OrderAmountRate = decimal.Parse(dataRow["OptionValue"].ToString());
                            break;
                        default:
                            // Unknown option names are ignored.
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The text returned by WriterErrorLogToDataBase becomes the message.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("积分支付", @":获取积分支付设置:" + ex.ToString());
                return false;
            }
        }
        /// <summary> 保存积分支付设置 </summary>
        /// <param name="IntegralPay"> 保存积分支付设置 </param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveIntegralPaySetting(IntegralPaySettingInfo IntegralPay, ref string message)
        {
            try
            {
                // sb holds one batch that runs first; sqls holds single statements run afterwards
                // in the same transaction and later passed to BranchOpenIntegralPay.
                List<string> sqls = new List<string>();
                StringBuilder sb = new StringBuilder();
                // The old IntegralPay options are deleted before they are inserted again, so
                // only one copy remains.
                sb.Append(@" DELETE FROM t_sys_option WHERE ModuleName = 'IntegralPay' AND FromType = 0; ");
                // Decimals are formatted with the current culture into quoted literals; keeping
                // these four inserts in sqls lets BranchOpenIntegralPay replay them against the
                // branch table.
                sqls.Add(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IntegralPayMinAmount','{0}','IntegralPay',0) ", IntegralPay.AllowUseMinAmount));
                sqls.Add(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IntegralAmount','{0}','IntegralPay',0) ", IntegralPay.IntegralAllowUse));
                sb.Append(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IntegralPayMiddleWareUrl','{0}','IntegralPay',0) ", EscapeSql(IntegralPay.MiddleWareUrl)));
                sqls.Add(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('Integral','{0}','IntegralPay',0) ", IntegralPay.Integral));
                sqls.Add(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('OrderAmountRate','{0}','IntegralPay',0) ", IntegralPay.OrderAmountRate));
                // The flag is stored as an unquoted 1 or 0.
                sb.Append(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IsOpenIntegralPay', {0}, 'IntegralPay', 0) ", IntegralPay.IsOpenBranch ? 1 : 0));
                // The subquery sees only rows the batch has inserted so far, the middleware URL
                // and the flag, because the sqls inserts run after the whole batch.
                sb.Append(@" DELETE FROM t_sys_option_change WHERE OptionName IN ( SELECT OptionName FROM t_sys_option WHERE ModuleName = 'IntegralPay' AND FromType = 0 )  ");
                if (IntegralPay.IsOpenBranch)
                {
                    // The branch URL row exists only while the branch flag is on; the batch's
                    // opening delete removes any earlier one.
                    sb.Append(string.Format(@" INSERT INTO t_sys_option(OptionName, OptionValue, ModuleName, FromType) Values('IntegralPayBranchMiddleWareUrl','{0}','IntegralPay',0) ", EscapeSql(IntegralPay.BranchMiddleWareUrl)));
                }

                // Copies every FromType 0 IntegralPay option into the change table. The branch
                // table's old IntegralPay rows are then replaced from the change table with only
                // the four listed options.
                sb.Append(@" INSERT INTO t_sys_option_change(OptionName, OptionValue, ModuleName, FromType) ");
                sb.Append(@" SELECT OptionName, OptionValue, ModuleName, FromType ");
                sb.Append(@" FROM t_sys_option ");
                sb.Append(@" WHERE ModuleName = 'IntegralPay' AND FromType = 0 ");
                sb.Append(@"; ");
                // Because sb runs before sqls, the four numeric options are not yet in
                // t_sys_option here, so the branch table gets this save's IsOpenIntegralPay plus
                // any change-table rows with the other three names.
                sb.Append(@" DELETE FROM t_sys_option_branch WHERE ModuleName = 'IntegralPay' AND FromType = 0; ");
                sb.Append(@" INSERT INTO t_sys_option_branch(OptionName, OptionValue, ModuleName, FromType) ");
                sb.Append(@" SELECT OptionName, OptionValue, ModuleName, FromType ");
                sb.Append(@" FROM t_sys_option_change ");
                sb.Append(@" WHERE OptionName = 'IsOpenIntegralPay' OR OptionName = 'IntegralPayMinAmount' OR OptionName = 'IntegralAmount' OR OptionName = 'OrderAmountRate' ");
                sb.Append(@"; ");

                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Only the five listed editions add the table statements; any other product type
                // saves the options alone.
                switch (productType)
                {
                    //单机版
                    case Utility.Product.ProductType.GroupEditionStandard:
                    //网络版 标准版
                    case Utility.Product.ProductType.NetWorkEditionStandard:
                    //品牌版 标准版
                    case Utility.Product.ProductType.BranchEditionStandard:
                    //总店服务器
                    case Utility.Product.ProductType.HQServerEditionStandard:
                    //门店服务器
                    case Utility.Product.ProductType.BranchServerEditionStandard:
                        // These MySQL statements drop and recreate the three consume tables, so
                        // any rows they held are discarded.
                        sqls.Add(@"  DROP TABLE IF EXISTS t_pra_consume_dep  ");
                        sqls.Add(@" DROP TABLE IF EXISTS t_pra_consume_kindmenu; " +
                                 @" DROP TABLE IF EXISTS t_pra_consume_dishes ");
                        sqls.Add(@" create table t_pra_consume_dep( " +
                                 @" ID int Not Null AUTO_INCREMENT, " +
                                 @" DepName varchar(100) Not Null, " +
                                 @" PRIMARY KEY (ID)" +
                                 @" )ENGINE=MyISAM DEFAULT CHARSET=utf8; " +
                                 @" Alter Table t_pra_consume_dep Comment='可消费部门表'; ");
                        sqls.Add(@" CREATE TABLE t_pra_consume_kindmenu (" +
                                 @" ID int NOT NULL AUTO_INCREMENT COMMENT '自动编号'," +
                                 @" DishesQty int DEFAULT '0' COMMENT '到几份可消费'," +
                                 @" KindMenu varchar(50) NOT NULL COMMENT '菜品类别'," +
                                 @" PRIMARY KEY (ID)" +
                                 @") ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='可消费类别';");
                        sqls.Add(@" CREATE TABLE t_pra_consume_dishes (" +
                                 @" ID int NOT NULL AUTO_INCREMENT COMMENT '自动编号'," +
                                 @" DishesQty int COMMENT '到几份可消费'," +
                                 @" KindMenu varchar(100) NOT NULL COMMENT '类别'," +
                                 @" Dishes varchar(100) NOT NULL COMMENT '菜品名'," +
                                 @" UnitPrice decimal(14,2) NOT NULL DEFAULT '0.00' COMMENT '单价'," +
                                 @" DishesNo varchar(100) NOT NULL COMMENT '菜品编号'," +
                                 @" DishesUnit varchar(10) NOT NULL COMMENT '单位'," +
                                 @" PRIMARY KEY (ID)" +
                                 @") ENGINE=MyISAM DEFAULT CHARSET=utf8 COMMENT='可消费明细';");
                        // The department table is refilled from t_pra_dep, keeping its IDs; the
                        // other two tables stay empty.
                        sqls.Add(@" Insert Into t_pra_consume_dep SELECT ID,DepName From t_pra_dep ");
                        break;
                }
                // The batch must run before the queued statements because its DELETE clears the
                // rows those inserts add back.
                IDbTransaction t = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(t, sb.ToString(), null);
                foreach (string sql in sqls)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(t, sql, null);
                }
                // The fixed failure text is set before commit and stays on a true return unless
                // BranchOpenIntegralPay overwrites it on failure.
                message = ":保存积分支付失败";
                t.Commit();
                // Runs only after the commit above, so a branch failure returns false while the
                // main settings stay saved.
                if (IntegralPay.IsOpenBranch && !BranchOpenIntegralPay(sqls, IntegralPay.BranchMiddleWareUrl, ref message))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("积分支付", @":SaveIntegralPaySetting:" + ex.ToString());
                return false;
            }
        }
    }
}
