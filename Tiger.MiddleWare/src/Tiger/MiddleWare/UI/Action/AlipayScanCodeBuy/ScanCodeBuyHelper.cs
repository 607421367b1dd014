/*
 * Reads, saves and switches off the scan-code-buy settings in the database, choosing tables or
 * commands by the current product type from GlobalHelper. A shared instance is reached through
 * _scbHelper, and Reload replaces it. GetDatabaseScanCodeBuyInfo fills a ScanCodeBuySettingInfo
 * from two result tables. SaveScanCodeBuySetting writes the same settings back, plus the branch
 * list, in one transaction. EscapeSql doubles quotes in the values put into its SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.UI;
using Tiger.Utility.Product;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.UI.Action.AlipayScanCodeBuy
{
    /// <summary>
    /// 扫码购辅助类
    /// </summary>
    class ScanCodeBuyHelper
    {
        /// <summary>
        /// Shared instance, stored as object and cast back to ScanCodeBuyHelper by _scbHelper.
        /// </summary>
        private static object _ScanCodeBuyHelper = new ScanCodeBuyHelper();
        /// <summary>
        /// 重置
        /// </summary>
        static public void Reload()
        {
            // Swaps in a fresh instance, but callers that already hold the old reference keep
            // using it.
            _ScanCodeBuyHelper = new ScanCodeBuyHelper();
        }
        static public ScanCodeBuyHelper _scbHelper
        {
            get { return (ScanCodeBuyHelper)_ScanCodeBuyHelper; }
        }
        private object _scb = null;

        /// <summary>
        /// 关闭扫码购功能
        /// </summary>
        /// <param name="message">返回结果</param>
        /// <returns>表示操作是否成功的值</returns>
        public bool CloseScanCodeBuy(ref string message)
        {
            bool result = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                //调用参数
                ProductType pt = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Tiger keeps the menu row in SysMenu, PetrolStation skips the update, and every
                // other product uses SysComMenu.
                if (pt == ProductType.Tiger)
                {
                    strSql.Append("UPDATE dbo.SysMenu ");
                }
                else
                {
                    if (pt == ProductType.PetrolStation)
                    {
                        // Returns success without running SQL, so message keeps whatever the
                        // caller passed in.
                        return true;
                    }
                    strSql.Append("UPDATE dbo.SysComMenu ");
                }
                //通用
                strSql.Append("SET IsUsed = 0 WHERE ID = 42000 ");
                //执行sql命令
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strSql.ToString(), null);
                // Only reached after ExecuteNonQuery returns without throwing, whatever the number
                // of rows it changed.
                message = "关闭成功。";
                result = true;
            }
            catch (Exception exc)
            {
                // On failure the caller gets the full exception text, not a logged message as in
                // the other two methods.
                message = exc.ToString();
                result = false;
            }
            //返回结果
            return result;
        }
        /// <summary>
        /// 获取扫码购设置信息
        /// </summary>
        /// <param name="scb">扫码购对象</param>
        /// <param name="message">信息</param>
        /// <returns>表示操作是否成功的值</returns>
        public bool GetDatabaseScanCodeBuyInfo(out ScanCodeBuySettingInfo scb, ref string message)
        {
            // Created before the try block, so the out value is never null, even when the method
            // returns false.
            scb = new ScanCodeBuySettingInfo();
            string columnName = null;
            try
            {
                //获取设置信息
                string commadnText = "";
                if(GlobalHelper._Global._MiddleWareArgs.Product.ProductType==ProductType.Tiger)
                {
                    commadnText = "TigerAlipaySettingInfo(select)";
                }
                else
                {
                    commadnText = "COMAlipaySettingInfo(select)";
                }
                // The result is read as two tables: table 0 holds ID/Setting pairs and table 1
                // holds one row per open branch.
                DataSet set = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(commadnText, null);
                foreach (DataRow row in set.Tables[0].Rows)
                {
                    // Each row in table 0 is one setting, keyed by ID; IDs other than SB_URL and
                    // SB_APPID are ignored.
                    columnName = row["ID"].ToString().Trim();
                    if (columnName == "SB_URL")
                    {
                        scb.ScbUrl = row["Setting"].ToString().Trim();
                    }
                    else if (columnName == "SB_APPID")
                    {
                        // Unlike the URL, the AppID is kept without trimming.
                        scb.AppID = row["Setting"].ToString();
                    }
                }
                //获取门店地址信息
                scb.OpenBranchs = new List<ScanCodeBuyBranchInfo>();
                // If the command returns only one table, this lookup throws and the method returns
                // false with the logged message.
                foreach (DataRow row in set.Tables[1].Rows)
                {
                    scb.OpenBranchs.Add(new ScanCodeBuyBranchInfo
                    {
                        BranchNo = row["ShopNo"].ToString(),
                        BranchName = row["ShopName"].ToString(),
                        PositionLat = row["CLatitude"].ToString(),
                        PositionLon = row["CLontitude"].ToString(),
                        ViewArea = row["ViewArea"].ToString()
                    });
                }
                //返回结果
                return true;
            }
            catch (Exception exc)
            {
                // message becomes the return value of the error-logging call, not the raw
                // exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("扫码购", "获取错误信息" + exc.ToString());
                return false;
            }
        }
        /// <summary>
        /// 保存扫码购业务设置
        /// </summary>
        /// <param name="scb">扫码购对象</param>
        /// <param name="message">信息</param>
        /// <returns>表示操作是否成功的值</returns>
        public bool SaveScanCodeBuySetting(ScanCodeBuySettingInfo scb, ref string message)
        {
            IDbTransaction trans = null;
            try
            {
                //设置参数
                StringBuilder sqlStr = new StringBuilder();
                //调用参数
                ProductType pt = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                if (pt == ProductType.Tiger)
                {
                    sqlStr.Append("UPDATE dbo.TigerAlipaySetting ");
                    sqlStr.Append("SET ");
                    // Both updates go into one SQL batch; each value is passed through EscapeSql
                    // because it is put straight into the SQL text.
                    sqlStr.AppendFormat("Setting = '{0}' WHERE ID = 'SB_URL' ", EscapeSql(scb.ScbUrl));
                    sqlStr.Append("UPDATE dbo.TigerAlipaySetting ");
                    sqlStr.Append("SET ");
                    sqlStr.AppendFormat("Setting = '{0}' WHERE ID = 'SB_APPID' ", EscapeSql(scb.AppID));
                }
                else
                {
                    sqlStr.Append("UPDATE dbo.COM_AlipaySetting ");
                    sqlStr.Append("SET ");
                    sqlStr.AppendFormat("Setting = '{0}' WHERE ID = 'SB_URL' ", EscapeSql(scb.ScbUrl));
                    sqlStr.Append("UPDATE dbo.COM_AlipaySetting ");
                    sqlStr.Append("SET ");
                    sqlStr.AppendFormat("Setting = '{0}' WHERE ID = 'SB_APPID' ", EscapeSql(scb.AppID));
                }
                // Deletes every stored branch first and then inserts the current list, so the
                // table ends up matching OpenBranchs exactly; an empty list leaves it empty.
                sqlStr.Append("DELETE dbo.ScanCodeBuyStore ");
                foreach (ScanCodeBuyBranchInfo sbb in scb.OpenBranchs)
                {
                    sqlStr.Append("INSERT INTO dbo.ScanCodeBuyStore ");
                    // Values go in by column position: branch number, longitude, latitude, current
                    // time, view area; BranchName is not saved.
                    sqlStr.AppendFormat("SELECT '{0}', '{1}', '{2}', GETDATE(), '{3}' ", EscapeSql(sbb.BranchNo), EscapeSql(sbb.PositionLon), EscapeSql(sbb.PositionLat), EscapeSql(sbb.ViewArea));
                }
                //开启事务
                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                //执行命令
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, sqlStr.ToString(), null);
                message = "保存成功!";
                //提交事务
                trans.Commit();
                //返回结果
                return true;
            }
            catch (Exception exc)
            {
                // trans is still null if building the SQL failed, for example when OpenBranchs is
                // null, because nothing has run yet.
                if (trans != null)
                {
                    // Errors from Rollback are swallowed so that the original exception is still
                    // logged and reported.
                    try { trans.Rollback(); } catch { }
                    trans.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("扫码购", "更新错误信息" + exc.ToString());
                return false;
            }

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                // A null value becomes an empty string, so the SQL ends up with '' rather than
                // NULL.
                return "";
            }
            // For example, O'Brien becomes O''Brien, which SQL reads back as O'Brien inside the
            // quotes.
            return value.Replace("'", "''");
        }
    }
}
