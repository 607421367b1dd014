/*
 * Reads, saves and switches off the LQB settings stored in the middleware database, using one
 * shared helper instance. Reading starts from system options, then overwrites each field from the
 * rows of the GetBackBasicConfig query into an LQBSettingInfo. Saving turns that object into a
 * single batch and a list of separate scripts, and runs both in one transaction. When a branch is
 * enabled, the same list goes to BranchOpenLQB, which adds two branch rows and runs every script
 * again in a second transaction. Inside the four bool methods, failures are caught and reported as
 * a false result plus text in message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using System.Data;

namespace Tiger.MiddleWare.UI.Action.LQB
{
    /// <summary>
    /// All database work goes through GlobalHelper._Global.GetDBHelper(). The product type from the
    /// middleware arguments decides which scripts run.
    /// </summary>
    class LQBHelper
    {
        /// <summary>
        /// Kept as object and cast back in _LqbHelper. Reload swaps in a fresh instance, so a
        /// caller holding an earlier reference keeps using the old one.
        /// </summary>
        private static object _lqbHelper = new LQBHelper();

        public static void Reload()
        {
            _lqbHelper = new LQBHelper();
        }
        /// <summary>
        /// The as-cast returns null only if the field held something other than an LQBHelper, and
        /// the shown code only ever stores LQBHelper instances.
        /// </summary>
        public static LQBHelper _LqbHelper
        {
            get
            {
                return _lqbHelper as LQBHelper;
            }
        }
        

        object _Lqb;

        /// <summary>
        /// 拉取宝开启
        /// </summary>
        public bool BranchOpenLQB(List<string> sqls,string url,ref string message)
        {
            // The two branch inserts are appended to the caller's own list, so that list has two
            // more entries afterwards even when execution fails.
            IDbTransaction tran = null;
            try
            {
                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // A null URL is stored as empty. Doubling single quotes keeps a value like a'b
                // inside the SQL literal as a''b.
                sqls.Add(string.Format("insert into  Sys_GetBackBasicConfig  values('LQB_BranchAddress','{0}','支局拉取宝的地址')", (url ?? "").Replace("'", "''")));
                //系统标志
                object regID = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select top 1 RegisterID from MC_Register");
                // With no MC_Register row, ExecuteScalar gives null and an empty branch id is
                // stored.
                string branchId = regID == null ? "" : regID.ToString();
                sqls.Add(string.Format("insert into  Sys_GetBackBasicConfig  values('LQB_BranchID','{0}','支局的系统唯一标识')", branchId.Replace("'", "''")));
                
                // All scripts share one transaction and the commit comes only after the loop, so a
                // failure part way leaves nothing committed; the catch rolls it back and closes its
                // connection.
                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // Each script, including ones the caller has already run, becomes the argument of
                // the composed format template with its single quotes doubled again. The URL's
                // a''b therefore reaches the template as a''''b.
                foreach(string sql in sqls)
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, string.Format(DefSqlConfig._SysAppSettingConfig._SysDataBase + 3 + DefSqlConfig._SysDataBase._CommonSqlSentence, sql.Replace("'","''")));
                tran.Commit();
                return true;
            }
            catch(Exception er)
            {
                // tran is still null when the failure came before GetTransaction, for example from
                // the RegisterID query, and then there is nothing to roll back. A failing Rollback
                // is swallowed so disposal still happens.
                if (tran != null)
                {
                    IDbConnection conn = tran.Connection;
                    try { tran.Rollback(); } catch { }
                    tran.Dispose();
                    if (conn != null) conn.Dispose();
                }
                // The full exception text, including its stack trace, is returned to the caller in
                // message.
                message = "拉取宝开启出现异常，异常位置AgencyFundLoss，Models,异常信息如下：" + er.ToString();
                return false;
            }
        }
        /// <summary>
        /// Builds one SQL batch for the current product and sends it in a single ExecuteNonQuery
        /// call. No transaction is opened here.
        /// </summary>
        public bool CloseLQB(ref string message)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // GPC runs the game and IGC close scripts and then _GameRefreshSql. BTC returns
                // true at once without running anything or setting message. Every other product
                // runs the fish and BTC scripts on the system database, the *New close variants
                // and _RefreshSql.
                switch (productType)
                {
                    case Tiger.Utility.Product.ProductType.GPC:
                        sb.Append(DefSqlConfig._SysDataBase._UseGameDataBase);
                        // string.Format is called with no arguments, so a {n} placeholder left in
                        // the combined text would throw FormatException, which the catch turns
                        // into false.
                        sb.Append(string.Format(DefSqlConfig._GameDataBase._ClosePullSql + 3 + DefSqlConfig._SysDataBase._GameSqlSentence));
                        sb.Append(DefSqlConfig._SysDataBase._UseGameDataBase);
                        sb.Append(string.Format(DefSqlConfig._IGCDataBase._ClosePullSql + 3 + DefSqlConfig._SysDataBase._GameSqlSentence));
                        sb.Append(DefSqlConfig._GetBackBasicConfigDataBase._ClosePullSql);
                        sb.Append(DefSqlConfig._ExtractionTypeDataBase._ClosePullSql);
                        sb.Append(DefSqlConfig._TransferTypeDataBase._ClosePullSql);
                        sb.Append(DefSqlConfig._GetMethodDataBase._ClosePullSql);
                        sb.Append(DefSqlConfig._SysDataBase._GameRefreshSql);
                        break;
                    case Tiger.Utility.Product.ProductType.BTC:
                        return true;
                    default:
                        sb.Append(DefSqlConfig._SysDataBase._UseSysDataBase);
                        sb.Append(string.Format(DefSqlConfig._FishDataBase._ClosePullSql + 3 + DefSqlConfig._SysDataBase._CommonSqlSentence));
                        sb.Append(DefSqlConfig._SysDataBase._UseSysDataBase);
                        sb.Append(string.Format(DefSqlConfig._BTCDataBase._ClosePullSql + 3 + DefSqlConfig._SysDataBase._CommonSqlSentence));
                        sb.Append(DefSqlConfig._GetBackBasicConfigDataBase._ClosePullNewSql);
                        sb.Append(DefSqlConfig._ExtractionTypeDataBase._ClosePullNewSql);
                        sb.Append(DefSqlConfig._TransferTypeDataBase._ClosePullNewSql);
                        sb.Append(DefSqlConfig._GetMethodDataBase._ClosePullNewSql);
                        sb.Append(DefSqlConfig._SysDataBase._RefreshSql);
                        break;
                }

                // The whole batch goes to the helper as one command text. The success message is
                // set only after this call returns.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sb.ToString());
                message = DefSqlConfig._ClosePullSuccess;
                return true;
            }
            catch(Exception er)
            {
                // On failure the caller gets the raw exception text, not a logged message.
                message = er.ToString();
                return false;
            }
        }
        /// <summary>
        /// Fills lqb first from system options and then from the open-pull query rows. Any row with
        /// a known key replaces the option value.
        /// </summary>
        public bool GetDatabaseLQBInfo(out LQBSettingInfo lqb, ref string message)
        {
            // Created before the try, so the out value is never null, even when false is returned
            // with only some fields filled.
            lqb = new LQBSettingInfo();
            try
            {
                lqb.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("LQB_MiddleWareUrl", "");
                // The option value has {ext} removed, so a{ext}b becomes ab. A
                // LQBBASIC_BranchAddress row later replaces it without that removal.
                lqb.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("LQB_BranchAddress", "").Replace("{ext}", "");

                string sql = "";
                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                
                sql = DefSqlConfig._GetBackBasicConfigDataBase._GetOpenPullSql;
                
                // Tables[0] must exist; a query that returns no result set throws here and ends in
                // the catch.
                var dt = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql).Tables[0].Rows;
                foreach (System.Data.DataRow dr in dt)
                {
                    // Keys are matched after trimming and unknown keys are ignored. If a key
                    // repeats, the last row read wins.
                    switch(dr["SystemKey"].ToString().Trim())
                    {
                        //游戏金币拉取宝
                         case "LQBBASIC_MiddleWareUrl":
                            // Besides trimming, any CR or LF inside the stored URL is removed, so
                            // a value split across lines is joined back into one.
                            lqb.MiddleWareUrl = dr["Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                         case "LQBBASIC_BranchAddress":
                            lqb.BranchMiddleWareUrl = dr["Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                         case "LQBBASIC_IsOpenBranchSystem":
                            // A flag is true only when the trimmed value is exactly "1"; "0",
                            // "true" and an empty value all read as false.
                            lqb.IsOpenBranch = dr["Value"].ToString().Trim()=="1";
                            break;
                         case "LQBBASIC_HigherConsume":
                            // decimal.Parse uses the current culture and throws on an empty or
                            // non-numeric value. That stops the whole read with false, keeping the
                            // fields set so far.
                            lqb.LessAmount = decimal.Parse(dr["Value"].ToString());
                            break;
                         case "LQBBASIC_AllowLowTwice":
                            lqb.InitAmount = decimal.Parse(dr["Value"].ToString());
                            break;
                         case "LQBBASIC_AutoPull":
                            lqb.PayMode = dr["Value"].ToString().Trim()=="1";
                            break;
                         case "LQBBASIC_SingleAutoMax":
                            lqb.MaxPayAmount = decimal.Parse(dr["Value"].ToString());
                            break;
                         case "LQBBASIC_AllowRepeatReward":
                            lqb.AllowRepeatReward = dr["Value"].ToString().Trim()=="1";
                            break;
                         case "LQBBASIC_StartReward":
                            lqb.StartRewardAmount = decimal.Parse(dr["Value"].ToString().Trim());
                            break;
                         case "LQBBASIC_AllowReward":
                            lqb.AllowRewardAmount = decimal.Parse(dr["Value"].ToString().Trim());
                            break;
                    }
                }
               
                return true;
            }
            catch (Exception ex)
            {
                // message receives whatever WriterErrorLogToDataBase returns for the logged error.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Models[GetDatabaseLQBInfo()]:", string.Concat(" 错误信息：", ex.ToString()));
                return false;
            }
        }
        /// <summary>
        /// Writes the settings in one transaction: the allsqlsb batch first as a single command,
        /// then each entry of sqls on its own.
        /// </summary>
        public bool SaveLQBSetting(LQBSettingInfo lqb,ref string message)
        {
            System.Data.IDbTransaction tran = null;
            try
            {
                List<string> sqls = new List<string>();

                //拉鲲宝
                StringBuilder allsqlsb = new StringBuilder();

                allsqlsb.Append(DefSqlConfig._GetBackBasicConfigDataBase._AddSql);
                allsqlsb.Append(DefSqlConfig._GetBackBasicConfigDataBase._ClosePullAddSql);
                allsqlsb.Append(DefSqlConfig._ExtractionTypeDataBase._ClosePullAddSql);
                // The middleware URL, with quotes doubled, is placed only into the TransferType
                // script. A null URL becomes empty.
                allsqlsb.Append(string.Format(DefSqlConfig._TransferTypeDataBase._ClosePullAddSql, (lqb.MiddleWareUrl ?? "").Replace("'", "''")));
                sqls.Add(DefSqlConfig._GetMethodDataBase._ClosePullAddSql);
                sqls.Add(DefSqlConfig._NewSysAppSettingConfig._OpenLQBBasic);
                // Decimal amounts are put into the templates by string.Format, so their text
                // follows the current culture's number format.
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._LessAmount, lqb.LessAmount));
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._InitAmount, lqb.InitAmount));
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._PayAll, lqb.PayMode ? "1" : "0"));
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._MaxPayAmount, lqb.MaxPayAmount));
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._StartRewardAmount, lqb.StartRewardAmount));
                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._AllowRewardAmount, lqb.AllowRewardAmount));
                // IsOpenBranch is written as 1 or 0 in the batch. AllowRepeatReward is written the
                // same way, but as a separate script in sqls.
                allsqlsb.Append(string.Format(DefSqlConfig._NewSysAppSettingConfig.IsOpenBranch, lqb.IsOpenBranch?1:0));
                
                allsqlsb.Append(DefSqlConfig._NewSysAppSettingConfig._DeleteBranchAddress);
                // _DeleteBranchAddress is always appended; the _BranchAddress insert follows it
                // only when IsOpenBranch is set.
                if (lqb.IsOpenBranch)
                    allsqlsb.Append(string.Format(DefSqlConfig._NewSysAppSettingConfig._BranchAddress, (lqb.BranchMiddleWareUrl ?? "").Replace("'", "''")));

                sqls.Add(string.Format(DefSqlConfig._NewSysAppSettingConfig._AllowRepeatReward, lqb.AllowRepeatReward ? 1 : 0));
                
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBGameUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBIGCUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBFshUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBUpdateNew);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBBTCUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBGPCUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBIGCUpdate);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBLPCUpdate);
                allsqlsb.Append(DefSqlConfig._SysDataBase._RefreshSql);
                allsqlsb.Append(DefSqlConfig._SysAppSettingConfig._OpenLQBBTCUpdate);
                
                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // FSH, FSHOnline, LPC, BTCOnline and LBR get one set of eight update scripts, and
                // IGC, IGCOnline and every other product get the default eight. Both sets share
                // _OpenLQBFshUpdateNew, _OpenLQBBTCUpdateNew, _OpenLQBLBBUpdateNew and
                // _LQBLBRUpdateNew.
                switch (productType)
                {
                    case Tiger.Utility.Product.ProductType.FSH:
                    case Tiger.Utility.Product.ProductType.FSHOnline:
                    case Tiger.Utility.Product.ProductType.LPC:
                    case Tiger.Utility.Product.ProductType.BTCOnline:
                    case Tiger.Utility.Product.ProductType.LBR:
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBGameUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBFshUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBIGCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBBTCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBBTSUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBLBBUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._LQBLPCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._LQBLBRUpdateNew);
                        break;
                    case Tiger.Utility.Product.ProductType.IGC:
                    case Tiger.Utility.Product.ProductType.IGCOnline:
                    default:
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBGPCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBFshUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._LQBBTCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBBTCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._UpdateFish1283UpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._OpenLQBLBBUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._LQBIGCUpdateNew);
                        sqls.Add(DefSqlConfig._SysAppSettingConfig._LQBLBRUpdateNew);
                        break;
                }

                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // The batch runs before the individual scripts in the same transaction; a failure
                // in either throws before the commit, and the catch rolls the transaction back and
                // closes its connection.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, allsqlsb.ToString());
                foreach (string sql in sqls)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sql);
                }
                // message is set before Commit. BranchOpenLQB writes message only on failure, so a
                // true return still carries this text.
                message = DefSqlConfig._CodeAlongWithTransitionError + "/r/n领取限额低于配置无法提交！";
                tran.Commit();
                // The first transaction is already committed at this point. A false from
                // BranchOpenLQB therefore keeps the saved settings but returns false; it re-runs
                // the same sqls list through its template together with the two branch rows.
                if (lqb.IsOpenBranch )
                    if(!BranchOpenLQB(sqls, lqb.BranchMiddleWareUrl, ref message))
                        return false;
                return true;
            }
            catch (Exception ex)
            {
                // tran is null when building the scripts threw before GetTransaction, for example
                // on a bad format template. In that case only the log message is produced.
                if (tran != null)
                {
                    IDbConnection conn = tran.Connection;
                    try { tran.Rollback(); } catch { }
                    tran.Dispose();
                    if (conn != null) conn.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Models[GetDatabaseLQBInfo()]:", string.Concat(" 异常信息：", ex.ToString()));
                return false;
            }
        }
    }
}
