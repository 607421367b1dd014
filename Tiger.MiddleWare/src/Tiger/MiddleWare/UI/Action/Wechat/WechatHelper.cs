/*
 * Reads, saves and clears the WeChat settings kept as NAME/VALUE rows in SET_WECHAT, and records
 * the branch-opening URL in SET_WECHATOPEN, choosing SQL by the running product type. A single
 * shared instance is reached through _WechatHelper and swapped for a fresh one by Reload.
 * SaveWechatSetting first calls BranchOpenWechat when branch opening is on, then deletes and
 * rewrites all SET_WECHAT rows in one batch. GetDatabaseWechatInfo reads those rows back and
 * treats any name containing a lowercase "b" as a per-branch entry. GetBranchList supplies branch
 * codes and names headed by a head-office entry, and the database methods catch exceptions and
 * report them by returning false with the message argument filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility;
namespace Tiger.MiddleWare.UI.Action.Wechat
{
    //微信
    internal class WechatHelper
    {

        /// <summary>
        /// Stored as object and cast back in _WechatHelper; Reload replaces it, so a caller holding
        /// an earlier reference keeps using the old instance and its _Wechat value.
        /// </summary>
        private static object _wechatHelper = new WechatHelper();
        /// <summary>
        /// Set to the settings built by the last successful GetDatabaseWechatInfo call on this
        /// instance; a failed load leaves it unchanged.
        /// </summary>
        private object _Wechat = null;
        //重载
        public static void Reload()
        {
            // The new instance starts with _Wechat null, so earlier loaded settings are dropped
            // until GetDatabaseWechatInfo runs again.
            _wechatHelper = new WechatHelper();
        }
        public static WechatHelper _WechatHelper
        {
            get { return (WechatHelper)_wechatHelper; }
        }
        //转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // Doubling each quote keeps a value inside the '...' literal it is concatenated into,
            // e.g. O'Neil becomes O''Neil; null becomes an empty literal rather than failing.
            return value == null ? "" : value.Replace("'", "''");
        }
        //门店配置名带"b"标记，读取时会去掉
        private static string BranchKey(string key)
        {
            // The test looks for a lowercase "b" anywhere, not just as a prefix: "001" becomes
            // "b001", "b001" stays as it is, and "ab1" is also returned unchanged.
            return key.Contains("b") ? key : "b" + key;
        }
        //开通微信  
        public bool BranchOpenWechat(string url, ref string message)
        {
            // Keeps SET_WECHATOPEN as one current record: the URL and the database server's time
            // are inserted when the table is empty, and otherwise overwrite every existing row.
            try
            {
                StringBuilder sbSql = new StringBuilder();
                Tiger.Utility.Product.ProductType ProductType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                //星速版及基础版使用下面
                if (ProductType != Tiger.Utility.Product.ProductType.MASTER || Tiger.Utility.Product.ProductType.SPEED == ProductType)
                {
                    // This path is taken for every product type except MASTER; the row count picks
                    // insert or update, so a repeated call updates instead of adding another row.
                    if (Convert.ToInt32(GlobalHelper._Global.GetDBHelper().ExecuteScalar("select count(1) from SET_WECHATOPEN", null)) == 0)
                        sbSql.Append("insert into SET_WECHATOPEN values('" + SqlText(url) + "',GETDATE())");
                    else
                        sbSql.Append("update SET_WECHATOPEN set OPENURL='" + SqlText(url) + "',OPENTIME=GETDATE()");

                }
                else if (Tiger.Utility.Product.ProductType.MASTER == ProductType)//永久授权版本
                {
                    // MASTER writes nothing and reports success; sbSql is empty only on this path,
                    // which never reaches the execute below.
                    return true;
                }
                // The statement is committed right away; SaveWechatSetting calls this before its
                // own write, so the opening record stays even if the later settings save fails.
                System.Data.IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sbSql.ToString(), null);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // The message is whatever WriterErrorLogToDataBase returns for the logged error,
                // not the raw exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("BranchOpenWechat开通微信失败", ex.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 关闭微信设置
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CloseWechat(ref string message)
        {
            // Clears every SET_WECHAT row, so a later GetDatabaseWechatInfo returns only the
            // system-option URLs; SET_WECHATOPEN is left as it is.
            try
            {
                StringBuilder sbSql = new StringBuilder();
                Tiger.Utility.Product.ProductType ProductType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                //星速版及基础版使用下面
                if (ProductType != Tiger.Utility.Product.ProductType.MASTER)
                {
                    sbSql.Append("delete from SET_WECHAT");
                }
                else
                {
                    // MASTER deletes nothing and returns true with message unchanged.
                    return true;
                }
                // Runs without a transaction, unlike the other writes here.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sbSql.ToString(), null);
                message = "微信关闭成功";
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the failure is not logged; the caller gets the full
                // exception text.
                message = ex.ToString();
                return false;
            }
            return true;
        }

        //获取数据库的所有微信配置
        public bool GetDatabaseWechatInfo(out WechatSettingInfo wechat, ref string message)
        {
            // Assigned before the try so the out argument is set on every path; the catch replaces
            // it with another empty object, so a failed load never hands back partly filled
            // settings.
            wechat = new WechatSettingInfo();
            try
            {
                //1.加载站点配置，内网或外网
                wechat.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
                wechat.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "").Replace("http://", "");
                string sql = "";
                Tiger.Utility.Product.ProductType ProductType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Both product paths run the same query.
                if (ProductType == Tiger.Utility.Product.ProductType.SPEED)
                    sql = "select * from SET_WECHAT";
                else
                    sql = "select * from SET_WECHAT";
                //2.加载数据库中的所有配置并加载到wechat
                foreach (System.Data.DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql).Tables[0].Rows)
                {
                    //门店
                    if (dr["NAME"].ToString().Trim().Contains("b"))
                    {
                        // The branch test is case-sensitive; the fixed names below use only a
                        // capital B, so none of them is taken as a branch. BranchWechats stays
                        // null when no branch row exists.
                        if (wechat.BranchWechats == null)
                            wechat.BranchWechats = new Dictionary<string, string>();
                        // Every lowercase b is removed from the name, not just the prefix: "b001"
                        // gives key "001" and the head-office row "b88888888" gives "88888888".
                        // Dictionary.Add throws on a repeated key, which sends the whole load to
                        // the catch.
                        wechat.BranchWechats.Add(dr["NAME"].ToString().Trim().Replace("b", ""), dr["VALUE"].ToString().Trim());
                        continue;
                    }
                    // Names that match no case are ignored.
                    switch (dr["NAME"].ToString().Trim())
                    {
                        case "WechatAPPID": wechat.WechatAppID = dr["VALUE"].ToString().Trim(); break;//微信AppID
                        case "WechatAPPSecret": wechat.WechatAPPSecret = dr["VALUE"].ToString().Trim(); break;//微信密钥
                        // IsOpenBranch is true when the stored text equals "1" or "开通".
                        case "IsOpenBranch": wechat.IsOpenBranch = (dr["VALUE"].ToString().Trim() == "1" || dr["VALUE"].ToString().Trim() == "开通") ? true : false; break;//是否开通微信
                        case "MchKey": wechat.MchKey = dr["VALUE"].ToString().Trim(); break;//商户密匙商户密码 
                        case "FeeType": wechat.FeeType = dr["VALUE"].ToString().Trim(); break;//支付方式
                        case "MchID": wechat.MchID = dr["VALUE"].ToString().Trim(); break;//商户号
                        // IP is the one value kept untrimmed.
                        case "IP": wechat.IP = dr["VALUE"].ToString(); break;//IP
                        case "SslcertKey": wechat.SslcertKey = dr["VALUE"].ToString().Trim(); break;//SSL密码
                        case "NotifyUrl": wechat.NotifyUrl = dr["VALUE"].ToString().Trim(); break;//微信支付回调地址
                        case "SslcertPath": wechat.SslcertPath = dr["VALUE"].ToString().Trim(); break;//SSL证书
                        case "ProxyUrl": wechat.ProxyUrl = dr["VALUE"].ToString().Trim(); break;//代理地址
                        // Only the exact text "1" turns NoUploadItem on.
                        case "NoUploadItem": wechat.NoUploadItem = dr["VALUE"].ToString().Trim() == "1" ? true : false; break;
                        case "MiddleWareUrl": wechat.MiddleWareUrl = dr["VALUE"].ToString().Trim().Replace("http://", "").Replace("https://", ""); break;
                        case "BranchMiddleWareUrl": wechat.BranchMiddleWareUrl = dr["VALUE"].ToString().Trim().Replace("http://", "").Replace("https://", ""); break;
                    }
                }
                // Cached only after every row has been read without error.
                _Wechat = wechat;
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("GetDatabaseWechatInfo获取微信配置失败", ex.ToString());
                wechat = new WechatSettingInfo();
                return false;
            }
        }
        /// <summary>
        /// 获取数据库中的门店列表
        /// </summary>
        /// <param name="branchs"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetBranchList( ref List<ListSource> branchs, ref string message)
        {
            // The ref list is replaced, not appended to.
            branchs = new List<ListSource>();
            try
            {
                string sql = "";
                Tiger.Utility.Product.ProductType ProductType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Each query returns the code in column 0 and the name in column 1, which the loop
                // below relies on.
                switch (ProductType)
                {
                    //星速版
                    case Tiger.Utility.Product.ProductType.SPEED:
                        sql = "select BOLT_CODE,BOLT_NAME from BAS_BOLT";
                        break;
                    //永久授权版
                    case Tiger.Utility.Product.ProductType.MASTER:
                        sql = "select BS_ID,BS_NAME from HELPN5BasInformation.dbo.BAS_Site";
                        break;
                    default:
                        sql = "select BS_ID,BS_NAME from EAS_Branch";
                        break;
                }
                System.Data.DataSet dataSource = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql);

                // The head-office entry always comes first, and its value already carries the "b"
                // that BranchKey adds to other codes, so saving it keeps the name "b88888888".
                branchs.Add(new ListSource()
                {
                    Name = "总公司",
                    Value = "b88888888"
                });
                // Rows are added only when there are at least two; with zero or one row the list
                // holds just the head office, and the method still returns true.
                if (dataSource.Tables[0].Rows.Count >= 2)
                {
                    foreach (System.Data.DataRow dr in dataSource.Tables[0].Rows)
                    {
                        // Branch values are the raw codes without the "b" prefix.
                        branchs.Add(new ListSource()
                        {
                            Name = dr[1].ToString().Trim(),
                            Value = dr[0].ToString().Trim()
                        });
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                message = "获取微信门店列表失败，" + ex.ToString();
                return false;
            }
        }
        //保存微信配置
        public bool SaveWechatSetting(WechatSettingInfo wechat, ref string message)
        {
            // A null wechat throws here and is reported through the catch. When IsOpenBranch is
            // set, BranchOpenWechat must succeed first; if it fails, the method returns false with
            // its message before SET_WECHAT is touched.
            try
            {
                //开通微信
                if (wechat.IsOpenBranch && !BranchOpenWechat(wechat.BranchMiddleWareUrl, ref message))
                    return false;
                // All statements go into one string, so the delete and every insert run in a
                // single execute call.
                StringBuilder sbSql = new StringBuilder();
                Tiger.Utility.Product.ProductType ProductType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // The three cases write the same set of names. They differ only in insert order
                // and in an extra empty-dictionary check, which gives the same result.
                switch (ProductType)
                {
                    // Deleting first makes the save a full replace: a branch left out of
                    // BranchWechats, or BranchMiddleWareUrl when branch opening is off, is gone
                    // after the save.
                    case Tiger.Utility.Product.ProductType.SPEED:
                        //星速版使用下面
                        sbSql.Append("delete from SET_WECHAT; ");
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MiddleWareUrl','{0}')", SqlText(wechat.MiddleWareUrl));//中间件微信根地址
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPID','{0}')", SqlText(wechat.WechatAppID));//微信AppID
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPSecret','{0}')", SqlText(wechat.WechatAPPSecret));//微信密钥
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchID','{0}')", SqlText(wechat.MchID));//商户号
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchKey','{0}')", SqlText(wechat.MchKey));//商户密匙商户密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('FeeType','{0}')", SqlText(wechat.FeeType));//支付方式
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IP','{0}')", SqlText(wechat.IP));//IP
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertPath','{0}')", SqlText(wechat.SslcertPath));//SSL证书
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertKey','{0}')", SqlText(wechat.SslcertKey));//SSL密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NotifyUrl','{0}')", SqlText(wechat.NotifyUrl));//微信支付回调地址
                        // Written as "1" or "0", which the loader reads back as true or false.
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IsOpenBranch','{0}')", wechat.IsOpenBranch ? "1" : "0");
                        // Without branch opening no BranchMiddleWareUrl row is saved, so a later
                        // load falls back to the BranchMiddleWareUrl system option.
                        if (wechat.IsOpenBranch)
                            sbSql.AppendFormat("insert into SET_WECHAT VALUES ('BranchMiddleWareUrl','{0}')", SqlText(wechat.BranchMiddleWareUrl));
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('ProxyUrl','{0}')", SqlText(wechat.ProxyUrl));
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NoUploadItem','{0}');", wechat.NoUploadItem ? "1" : "0");
                        if (wechat.BranchWechats != null)
                        {
                            foreach (string key in wechat.BranchWechats.Keys)
                            {
                                // Branch keys are written with a "b" prefix when they lack one.
                                // The loader recognises a row as a branch only if its name
                                // contains "b", and strips that letter on read.
                                sbSql.AppendFormat("insert into SET_WECHAT VALUES ('{0}','{1}')", SqlText(BranchKey(key)), SqlText(wechat.BranchWechats[key]));
                            }
                        }
                        break;
                    // Unlike in BranchOpenWechat and CloseWechat, MASTER is not skipped here; its
                    // SET_WECHAT rows are rewritten like those of the other types.
                    case Tiger.Utility.Product.ProductType.MASTER:
                        //永久授权版使用下面
                        sbSql.Append("delete from SET_WECHAT; ");
                        //总公司
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MiddleWareUrl','{0}')", SqlText(wechat.MiddleWareUrl));//中间件微信根地址
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPID','{0}')", SqlText(wechat.WechatAppID));//微信AppID
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchID','{0}')", SqlText(wechat.MchID));//商户号
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchKey','{0}')", SqlText(wechat.MchKey));//商户密匙商户密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPSecret','{0}')", SqlText(wechat.WechatAPPSecret));//微信密钥
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('FeeType','{0}')", SqlText(wechat.FeeType));//支付方式
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IP','{0}')", SqlText(wechat.IP));//IP
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertPath','{0}')", SqlText(wechat.SslcertPath));//SSL证书
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertKey','{0}')", SqlText(wechat.SslcertKey));//SSL密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NotifyUrl','{0}')", SqlText(wechat.NotifyUrl));//微信支付回调地址
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('ProxyUrl','{0}')", SqlText(wechat.ProxyUrl));
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NoUploadItem','{0}');", wechat.NoUploadItem ? "1" : "0");
                        //门店
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IsOpenBranch','{0}')", wechat.IsOpenBranch ? "1" : "0");
                        if (wechat.IsOpenBranch)
                        {
                            sbSql.AppendFormat("insert into SET_WECHAT VALUES ('BranchMiddleWareUrl','{0}')", SqlText(wechat.BranchMiddleWareUrl));
                        }
                        // Through BranchKey, branch code "001" is stored as "b001" and read back
                        // as "001".
                        if (wechat.BranchWechats != null && wechat.BranchWechats.Count > 0)
                        {
                            foreach(string key in wechat.BranchWechats.Keys)
                            {
                                sbSql.AppendFormat("insert into SET_WECHAT VALUES ('{0}','{1}')", SqlText(BranchKey(key)), SqlText(wechat.BranchWechats[key]));
                            }
                        }
                        break;
                    // Every product type other than SPEED and MASTER lands here.
                    default:
                        //基础版使用下面
                        sbSql.Append("delete from SET_WECHAT; ");
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MiddleWareUrl','{0}')", SqlText(wechat.MiddleWareUrl));//中间件微信根地址
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPID','{0}')", SqlText(wechat.WechatAppID));//微信AppID
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('WechatAPPSecret','{0}')", SqlText(wechat.WechatAPPSecret));//微信密钥
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchID','{0}')", SqlText(wechat.MchID));//商户号
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('MchKey','{0}')", SqlText(wechat.MchKey));//商户密匙商户密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('FeeType','{0}')", SqlText(wechat.FeeType));//支付方式
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IP','{0}')", SqlText(wechat.IP));//IP
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertPath','{0}')", SqlText(wechat.SslcertPath));//SSL证书
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('SslcertKey','{0}')", SqlText(wechat.SslcertKey));//SSL密码
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NotifyUrl','{0}')", SqlText(wechat.NotifyUrl));//微信支付回调地址
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('IsOpenBranch','{0}')", wechat.IsOpenBranch ? "1" : "0");
                        if (wechat.IsOpenBranch)
                            sbSql.AppendFormat("insert into SET_WECHAT VALUES ('BranchMiddleWareUrl','{0}')", SqlText(wechat.BranchMiddleWareUrl));
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('ProxyUrl','{0}')", SqlText(wechat.ProxyUrl));
                        sbSql.AppendFormat("insert into SET_WECHAT VALUES ('NoUploadItem','{0}');", wechat.NoUploadItem ? "1" : "0");
                        if (wechat.BranchWechats != null && wechat.BranchWechats.Count > 0)
                        {
                            foreach (string key in wechat.BranchWechats.Keys)
                            {
                                sbSql.AppendFormat("insert into SET_WECHAT VALUES ('{0}','{1}')", SqlText(BranchKey(key)), SqlText(wechat.BranchWechats[key]));
                            }
                        }
                        break;
                }
                // Commit is reached only if the whole batch runs without an exception.
                System.Data.IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sbSql.ToString(), null);
                // The success message is set before Commit; if Commit throws, the catch overwrites
                // it with the logged error.
                message = "微信设置成功";
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("SaveWechatSetting保持微信设置失败", ex.ToString());
                return false;
            }
        }
    }
}
