/*
 * Reads, saves and switches off the middleware's pay settings by building T-SQL batches against
 * SysOption, VIPData, VipDataLog and VIPDataLogOption, choosing statements by the product type in
 * the global middleware arguments. One shared instance is reached through _TigerPayHelper and
 * replaced by Reload. GetDatabaseTigerPayInfo fills a TigerPaySettingInfo from SysOption rows and
 * GetBranchList supplies branch choices. SaveTigerPaySetting writes an edited settings object
 * back, calling BranchOpenTigerPay first when the branch switch is on, and CloseTigerPay blanks
 * the stored pay fields. The notice SQL constants are fragments: one opens an IF, BEGIN or quoted
 * literal that a later one closes, so their order in a batch matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerPay
{
    class TigerPayHelper
    {
        /// <summary>
        /// The shared instance is stored as object and cast on every read of _TigerPayHelper.
        /// Reload assigns a new instance, so code that kept an earlier reference keeps the old
        /// object and its _TigerPay state.
        /// </summary>
        private static object _tigerPayHelper = new TigerPayHelper();
        public static TigerPayHelper _TigerPayHelper => (TigerPayHelper)_tigerPayHelper;

        /// <summary>
        /// Holds the settings object from the last successful GetDatabaseTigerPayInfo call. It is
        /// null until that call succeeds, and an instance created by Reload starts out null again.
        /// </summary>
        private object _TigerPay = null;

        /// <summary>
        /// 门店启用时生成通知消息包
        /// </summary>
        private const string BranchNoticeSql = @"declare @lid INT,@tViLogId INT
                                IF EXISTS(SELECT * FROM VipDataLogOption WHERE DispatchWay='6' and ItemID = 1)
                                BEGIN
                                    SELECT @lid=LogID FROM VipDataLogOption WHERE DispatchWay='6' and ItemID = 1
                                    UPDATE VIPDataLog SET CreationTime = GETDATE() where LogID = @lid --将旧的更新到第一位-更新通知消息
                                END
                                ELSE
                                BEGIN
                                    --生成logId
                                    IF EXISTS(SELECT * FROM TableVer WHERE TableName = 'VipDataLog')
                                    BEGIN
                                        UPDATE [TableVer] SET 
                                        @tViLogId = ISNULL(DeTaiL,'0') = CASE WHEN ISNULL(DeTaiL,'0') >= FloorID AND ISNULL(DeTaiL,'0') <= (FloorID+ (IgnoreLog -1)) 
		                                    THEN ISNULL(DeTaiL,'0')+1 ELSE (case when (ISNULL(DeTaiL,'0')+1) > (FloorID+ (IgnoreLog -1)) 
		                                    THEN '500001' else ISNULL(DeTaiL,'0')+1 end ) END
                                        WHERE TableName = 'VipDataLog'
                                    END
                                    ELSE
                                    BEGIN
                                        INSERT INTO TableVer (TableName,DeTaiL,FloorID,IgnoreLog) VALUES ('VipDataLog',500001,500001,5000)
                                        SET @tViLogId = 500001
                                    END
                                    --插入主记录
                                    INSERT Into VipDataLog(LogID,LogCode,CreationTime) VALUES (@tViLogId,10000001,GETDATE())
                                    INSERT INTO VIPDataLogOption(LogID,[Action],DispatchWay,ObjID,ItemID,ConfigID,ItemVer,ObjCode,ObjName)
                                    VALUES(@tViLogId,1,6,30002,1,1,1,31013,'";

        /// <summary>
        /// 门店启用时再次生成通知消息包
        /// </summary>
        private const string BranchNoticeAgainSql = @"
                                BEGIN
                                    IF EXISTS(SELECT * FROM TableVer WHERE TableName = 'VipDataLog')
        							    BEGIN
        								    UPDATE [TableVer] SET @tViLogId = ISNULL(DeTaiL,'0') = CASE WHEN ISNULL(DeTaiL,'0') >= FloorID AND ISNULL(DeTaiL,'0') <= (FloorID+ (IgnoreLog -1)) 
		                                    THEN ISNULL(DeTaiL,'0')+1 ELSE (case when (ISNULL(DeTaiL,'0')+1) > (FloorID+ (IgnoreLog -1)) 
		                                    THEN '500001' else ISNULL(DeTaiL,'0')+1 end ) END
                                            Where [TableName]='VipDataLog'
        							    END
        							    ELSE
        							    BEGIN
        								    INSERT INTO TableVer (TableName,DeTaiL,FloorID,IgnoreLog) VALUES ('VipDataLog',500001,500001,5000)
        								    SET @tViLogId = 500001
        							    End
                                    Insert Into VipDataLog(LogID,LogCode,CreationTime) Values (@tViLogId, 10000001, GetDate())
                                    Insert into VIPDataLogOption(LogID, [Action], DispatchWay, ObjID, ItemID, ConfigID, ItemVer, ObjCode, ObjName)
                                        Values(@tViLogId, 1, 6, 30002, 1, 1, 1, 31013, '";

        /// <summary>
        /// 关闭时生成通知消息包
        /// </summary>
        private const string CloseNoticeSql = @"declare @lid INT,@tViLogId INT
                                IF NOT EXISTS(SELECT * FROM VipDataLogOption WHERE DispatchWay='6' and ItemID = 0)--生成一个主数据包这个是向所有360子系统发送修改服务器通知消息包 小于350
					                BEGIN
						                --生成logId
						                IF EXISTS(SELECT * FROM TableVer WHERE TableName = 'VipDataLog')
						                BEGIN
							                UPDATE [TableVer] SET 
							                @tViLogId = ISNULL(DeTaiL,'0') = CASE WHEN ISNULL(DeTaiL,'0') >= FloorID AND ISNULL(DeTaiL,'0') <= (FloorID+ (IgnoreLog -1)) 
		                                    THEN ISNULL(DeTaiL,'0')+1 ELSE (case when (ISNULL(DeTaiL,'0')+1) > (FloorID+ (IgnoreLog -1)) 
		                                    THEN '500001' else ISNULL(DeTaiL,'0')+1 end ) END
                                            WHERE TableName = 'VipDataLog'
						                END
						                ELSE
						                BEGIN
							                INSERT INTO TableVer (TableName,DeTaiL,FloorID,IgnoreLog) VALUES ('VipDataLog',500001,500001,5000)
							                SET @tViLogId = 500001
						                END
						                --插入主记录
						                INSERT Into VipDataLog(LogID,LogCode,CreationTime) VALUES (@tViLogId,10000001,GETDATE())
						                INSERT INTO VIPDataLogOption(LogID,[Action],DispatchWay,ObjID,ItemID,ConfigID,ItemVer,ObjCode,ObjName)
						                VALUES(@tViLogId,1,6,30002,0,1,1,31013,'";

        /// <summary>
        /// 通知消息包结尾
        /// </summary>
        private const string NoticeEndSql = @"')
					                END
                                ";

        /// <summary>
        /// 关闭时清空支付参数
        /// </summary>
        private const string CloseResetSql = @"
					                ELSE
					                BEGIN
						                SELECT @lid=LogID FROM VipDataLogOption WHERE DispatchWay ='6' AND ItemID = 0
						                UPDATE VIPDataLog SET CreationTime = GETDATE() where LogID = @lid --如果存在则重新更新一下以便更新时间-更新通知修改视频设置消息
					                END

                                Update VIPData set 
                                                [CCB_MchId]='',
                                                [CCB_BranchNo]='',
                                                [CCB_PosId]='',
                                                [CCB_MchKey]='',
                                                [FY_MchId]='',
                                                [First_Pay]=0,
                                                [LS_MchId]='',
                                                [CIB_MchId]='',
                                                [CIB_MchKey]='',
                                                [BranchOpenTigerPay]=0,
                                                [nouploaditem] = 0 where [DispatchWay] = 6";

        /// <summary>
        /// 重新加载
        /// </summary>
        public static void Reload()
        {
            // Replacing the instance drops the _TigerPay state of the previous one, and later
            // reads of _TigerPayHelper return the new object.
            _tigerPayHelper = new TigerPayHelper();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Prepares a value for use inside a single-quoted T-SQL literal: null becomes an empty
            // string and each quote is doubled, so a'b becomes a''b. It does not add the
            // surrounding quotes; the callers' format strings supply them.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 营销服务器配置门店的中间件
        /// </summary>
        /// <param name="url">中间件URL</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool BranchOpenTigerPay(string url, ref string message)
        {
            IDbTransaction currentTransaction = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Product type picks the batch. TigerPlusServer writes with TigerPlusVersion,
                // TigerPlusNoPack writes nothing and reports success, and any other type writes
                // with TigerPlusNoPackVersion.
                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                if (productType == Utility.Product.ProductType.TigerPlusServer)
                {
                    // The version text is concatenated without quotes or escaping, so it becomes
                    // statement text followed by .low2. LowVersionKey supplies the SysOption Name
                    // being updated.
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusVersion + ".low2 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    // BranchNoticeSql declares @lid and @tViLogId. It either refreshes
                    // CreationTime on the existing DispatchWay 6, ItemID 1 notice or allocates a
                    // LogID and inserts a new notice. Its text ends inside an open quote, so 16
                    // becomes the ObjName literal, and NoticeEndSql closes the quote, the VALUES
                    // list and the ELSE block. string.Format with no arguments leaves the text
                    // unchanged because these fragments contain no braces.
                    strSql.Append(string.Format(BranchNoticeSql + 16 + NoticeEndSql));
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusVersion + ".low2 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    // BranchNoticeAgainSql declares nothing itself and reuses @tViLogId from the
                    // BranchNoticeSql fragment earlier in the same batch, so it must stay after
                    // it. It always allocates a new LogID. With FloorID 500001 and IgnoreLog 5000,
                    // a DeTaiL of 500010 becomes 500011. A DeTaiL of 505001 lies outside the range
                    // and its next value, 505002, is above 505000, so it wraps to 500001. The
                    // combined assignment sets both the column and @tViLogId to the new value. {0}
                    // receives the escaped URL.
                    strSql.Append(string.Format("update SYSOption set OptionValue='{0}' where Name='" + UtilityHelper.OpenBranchTigerPayName + "' " + BranchNoticeAgainSql + 16 + NoticeEndSql, SqlText(url)));
                }
                else if (productType == Utility.Product.ProductType.TigerPlusNoPack)
                {
                    // No SQL runs here, so no notice is generated and no URL is stored, yet
                    // callers still see success and message stays unchanged.
                    return true;
                }
                else
                {
                    // These are the same four statements as the server branch and differ only in
                    // the version value spliced in.
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusNoPackVersion + ".low2 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    strSql.Append(string.Format(BranchNoticeSql + 16 + NoticeEndSql));
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusNoPackVersion + ".low2 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    strSql.Append(string.Format("update SYSOption set OptionValue='{0}' where Name='" + UtilityHelper.OpenBranchTigerPayName + "' " + BranchNoticeAgainSql + 16 + NoticeEndSql, SqlText(url)));
                }

                // The whole batch runs as one command on one transaction, so the version marks,
                // both notices and the URL are committed together. An exception before Commit
                // skips the commit and goes to the catch.
                currentTransaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(currentTransaction, strSql.ToString(), null);
                currentTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The caller receives whatever text WriterErrorLogToDataBase returns after it logs
                // the exception.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Error in TigerPay", "营销初始化失败" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 关闭营销服务器支付设置
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CloseTigerPay(ref string message)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Branch selection follows BranchOpenTigerPay, except that the version mark
                // written here ends in .low1 instead of .low2.
                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                if (productType == Utility.Product.ProductType.TigerPlusServer)
                {
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusVersion + ".low1 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    // CloseNoticeSql opens an IF NOT EXISTS check for a DispatchWay 6, ItemID 0
                    // notice. When none exists, it inserts one with a LogID allocated the same way
                    // as the opening notices. NoticeEndSql closes the quote, the VALUES list and
                    // the BEGIN block but leaves the IF waiting for an ELSE.
                    strSql.Append(string.Format(CloseNoticeSql + 16 + NoticeEndSql));
                    // CloseResetSql must come directly after, because its leading ELSE pairs with
                    // the IF above and refreshes CreationTime of the existing notice. It then
                    // blanks the CCB, FY, LS and CIB fields and zeroes First_Pay,
                    // BranchOpenTigerPay and nouploaditem on VIPData rows with DispatchWay 6.
                    strSql.Append(CloseResetSql);
                }
                else if (productType == Utility.Product.ProductType.TigerPlusNoPack)
                {
                    // Nothing runs for TigerPlusNoPack, and message is left as the caller passed
                    // it.
                    return true;
                }
                else
                {
                    strSql.Append("Update SysOption set OptionValue=" + UtilityHelper.TigerPlusNoPackVersion + ".low1 where Name='" + UtilityHelper.LowVersionKey + "' ");
                    strSql.Append(string.Format(CloseNoticeSql + 16 + NoticeEndSql));
                    strSql.Append(CloseResetSql);
                }

                // This batch runs without an explicit transaction, and the success text is set
                // only after it returns.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strSql.ToString(), null);
                message = "关闭营销服务器视频参数成功！";
            }
            catch (Exception ex)
            {
                // The failure text is the raw exception string, and this method writes nothing to
                // the error log.
                message = ex.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取数据库支付设置
        /// </summary>
        /// <param name="TigerPay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseTigerPayInfo(out TigerPaySettingInfo TigerPay, ref string message)
        {
            // The object is created before the try so the out parameter is set on every path. The
            // catch swaps in a fresh object, so a caller never receives one that was only partly
            // filled.
            TigerPay = new TigerPaySettingInfo();
            try
            {
                //读取总部地址
                TigerPay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue(UtilityHelper.OpenTigerPayName, "");
                // Both URLs start from their SysOption values, and the branch URL loses the text
                // TigerMiddleWareService. Rows named ccb_url or notify_url in the loop below
                // overwrite these values when they are returned.
                TigerPay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue(UtilityHelper.OpenBranchTigerPayName, "").Replace("TigerMiddleWareService", "");

                string webName = "";
                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // The server query asks for more names than the loop handles. Rows such as first,
                // refundstatus_url or CCB_MchKey match no branch and are skipped.
                if (productType == Utility.Product.ProductType.TigerPlusServer)
                {
                    webName = "SELECT [Name],[OptionValue],Remark,MinVer  FROM[SysOption] WHERE Name in ('IsOpenBranch','first','First_Pay','refundstatus_url','notify_url','CCB_PosId','CCB_MchId','CCB_BranchNo','ccb_url','CCB_MchKey','FY_MchId','LS_MchId','LS_MchKey','nouploaditem' )";
                }
                else
                {
                    webName = "SELECT [Name],[OptionValue],Remark,MinVer  FROM[SysOption] WHERE Name in ('IsOpenBranch','LS_MchId','nouploaditem','LS_mchKey','CIB_MchId','CIB_MchKey' )";
                }

                // Only the first result table is read, with its rows walked through a plain
                // enumerator and cast to DataRow.
                IEnumerator ie = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(webName, null).Tables[0].Rows.GetEnumerator();
                string name = "";
                while (ie.MoveNext())
                {
                    DataRow dr = ie.Current as DataRow;

                    // A row whose trimmed name contains ls_Mch_ (case-sensitive) goes into
                    // ls_branch_machs, keyed by the name with that text removed, and skips the
                    // remaining checks. The dictionary is created on first use, so it stays null
                    // when no such row comes back. Dictionary.Add throws on a repeated key, which
                    // ends in the catch.
                    if (dr["Name"].ToString().Trim().Contains("ls_Mch_"))
                    {
                        if (TigerPay.ls_branch_machs == null)
                        {
                            TigerPay.ls_branch_machs = new Dictionary<string, string>();
                        }
                        TigerPay.ls_branch_machs.Add(dr["Name"].ToString().Trim().Replace("ls_Mch_", ""), dr["OptionValue"].ToString().Trim());
                        continue;
                    }

                    // Later matches compare the trimmed name exactly, so case matters and any name
                    // that matches no branch is ignored.
                    name = dr["Name"].ToString().Trim();

                    if (name == UtilityHelper.IsOpenBranchName)
                    {
                        // Only the exact text 1 counts as on; any other value, including empty,
                        // reads as off.
                        TigerPay.IsOpenBranch = dr["OptionValue"].ToString().Trim() == "1";
                    }
                    else if (name == "ccb_url")
                    {
                        // Both the service name and the .svc suffix are stripped, so a value
                        // ending in /TigerMiddleWareService.svc keeps only the text up to and
                        // including that slash.
                        TigerPay.MiddleWareUrl = dr["OptionValue"].ToString().Trim().Replace("TigerMiddleWareService", "").Replace(".svc", "");
                    }
                    else if (name == "notify_url")
                    {
                        TigerPay.BranchMiddleWareUrl = dr["OptionValue"].ToString().Trim().Replace("TigerMiddleWareService", "").Replace(".svc", "");
                    }
                    else if (name == "CCB_PosId")
                    {
                        TigerPay.ccb_posid = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "CCB_MchId")
                    {
                        TigerPay.ccb_mchid = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "CCB_BranchNo")
                    {
                        TigerPay.ccb_branchno = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "FY_MchId")
                    {
                        TigerPay.fy_mchid = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "First_Pay")
                    {
                        TigerPay.first_pay = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "LS_MchId")
                    {
                        TigerPay.ls_mchid = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "CIB_MchId")
                    {
                        TigerPay.cib_mchid = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "CIB_MchKey")
                    {
                        TigerPay.cib_mchkey = dr["OptionValue"].ToString().Trim();
                    }
                    else if (name == "nouploaditem")
                    {
                        // As with IsOpenBranch, only 1 reads as true.
                        TigerPay.nouploaditem = dr["OptionValue"].ToString().Trim() == "1";
                    }
                }

                // The stored CCB merchant key is read here. When no row exists, ccb_mchkey keeps
                // its default.
                object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select OptionValue from SysOption where name='CCB_MchKey'", null);
                // ExecuteScalar returns null when no row matches. A NULL column value comes back
                // as DBNull, whose ToString gives an empty string.
                if (obj != null)
                {
                    TigerPay.ccb_mchkey = obj.ToString();
                }

                // The loaded settings are cached on this instance only after every read has
                // succeeded.
                this._TigerPay = TigerPay;
                return true;
            }
            catch (Exception ex)
            {
                // The message comes from the error log writer, and the out object is reset to a
                // new empty one.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Error in TigerPay", "获取拍照设置失败" + ex.ToString());
                TigerPay = new TigerPaySettingInfo();
                return false;
            }
        }

        /// <summary>
        /// 获取门店列表
        /// </summary>
        /// <param name="branchs"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetBranchList(ref List<ListSource> branchs, ref string message)
        {
            // The list is replaced rather than appended to, so the caller's earlier entries are
            // dropped even when the method fails.
            branchs = new List<ListSource>();
            try
            {
                string sql = string.Empty;
                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // TigerPlusServer reads UserBranch, TigerPlusNoPack reads sysbranch, and other
                // types read Branch, with Code and Name aliased and InType limited to 0 or 4. Each
                // query leaves out deleted rows and rows flagged by IsForbidden or StopBusiness,
                // and sorts by branch code.
                switch (productType)
                {
                    case Utility.Product.ProductType.TigerPlusServer:
                        sql = "SELECT BranchCode, BranchName FROM dbo.UserBranch WHERE ISNULL(IsDeleted,0)=0 AND ISNULL(IsForbidden,0)=0 ORDER BY BranchCode ASC";
                        break;
                    case Utility.Product.ProductType.TigerPlusNoPack:
                        sql = "SELECT BranchCode, BranchName FROM dbo.sysbranch WHERE ISNULL(IsDeleted,0)=0 AND ISNULL(IsForbidden,0)=0 ORDER BY BranchCode ASC";
                        break;
                    default:
                        sql = "SELECT Code AS BranchCode, Name AS BranchName FROM dbo.Branch WHERE ISNULL(IsDeleted,0)=0 AND ISNULL([StopBusiness],0)=0 and InType IN ('0','4') ORDER BY BranchCode ASC";
                        break;
                }

                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null);

                // The -1 entry is added first on every successful call, so index 0 always holds
                // it.
                branchs.Add(new ListSource { Name = "-1", Value = "跟随门店配置" });

                // Branch rows are added only when there are at least two. With three rows the list
                // ends with four items, while a single row leaves just the -1 entry.
                if (ds.Tables[0].Rows.Count >= 2)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        branchs.Add(new ListSource { Name = dr["BranchCode"].ToString().Trim(), Value = dr["BranchName"].ToString().Trim() });
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The failure text is the raw exception string, and nothing is logged to the
                // database here.
                message = "初始化门店失败：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 保存支付设置
        /// </summary>
        /// <param name="tigerpay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveTigerPaySetting(TigerPaySettingInfo tigerpay, ref string message)
        {
            try
            {
                //门店只启用可以设置成功中间件地址
                if (tigerpay.IsOpenBranch && !BranchOpenTigerPay(tigerpay.BranchMiddleWareUrl, ref message))
                {
                    return false;
                }
                StringBuilder strSql = new StringBuilder();
                Tiger.Utility.Product.ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (productType)
                {
                    case Utility.Product.ProductType.TigerPlusServer:
                        strSql.Append("declare @l_DispatchWay INT,@l_ViLogId INT");
                        // This makes sure a DispatchWay 6 row exists in VIPData. When one is
                        // present, the UPDATE refreshes LastUpdDTime and increments UC; otherwise
                        // a row is inserted.
                        strSql.Append(@"
                                IF EXISTS(select * from VIPData WHERE DispatchWay=6)
                                begin
                                    UPDATE  VIPData SET LastUpdDTime=GETDATE(),UC=UC+1
                                END
                                ELSE
                                BEGIN
                                    INSERT INTO VIPData (DispatchWay,LastUpdDTime) VALUES ('6',GETDATE())
                                END
                            ");

                        //开始编辑子系统
                        strSql.Append("UPDATE SysOption SET OptionValue='MCH_ID_PLACEHOLDER'," + UtilityHelper.LowVersionKey + "=" + UtilityHelper.TigerPlusVersion + ".low2 WHERE Name IN ('MchId','CIB_MchId','FY_MchId','LS_MchId')");
                        // The bulk statement just above runs earlier in the batch, so the later
                        // per-name updates for FY_MchId, LS_MchId and CIB_MchId replace its value
                        // while MchId keeps it. In that statement LowVersionKey is used as a
                        // column name, whereas BranchOpenTigerPay uses it as a Name value.
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenTigerPayName + "'", SqlText(tigerpay.MiddleWareUrl)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_BranchNo'", SqlText(tigerpay.ccb_branchno)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchId'", SqlText(tigerpay.ccb_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchKey'", SqlText(tigerpay.ccb_mchkey)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_PosId'", SqlText(tigerpay.ccb_posid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='FY_MchId'", SqlText(tigerpay.fy_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='First_Pay'", SqlText(tigerpay.first_pay)));
                        // IsOpenBranch is written as 1 or 0 through the format argument, matching
                        // the == "1" test when the settings are read back.
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.IsOpenBranchName + "'", tigerpay.IsOpenBranch ? 1 : 0));
                        if (tigerpay.IsOpenBranch)
                        {
                            // The branch URL is written only when the switch is on; otherwise the
                            // stored value is left as it was.
                            strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenBranchTigerPayName + "'", SqlText(tigerpay.BranchMiddleWareUrl)));
                        }
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='LS_MchId'", SqlText(tigerpay.ls_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchId'", SqlText(tigerpay.cib_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchKey'", SqlText(tigerpay.cib_mchkey)));
                        // nouploaditem goes in as an unquoted 1 or 0 and reads back as true only
                        // for 1.
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue={0} WHERE Name='nouploaditem'", tigerpay.nouploaditem ? "1" : "0"));

                        if (tigerpay.ls_branch_machs != null)
                        {
                            foreach (string key in tigerpay.ls_branch_machs.Keys)
                            {
                                // Each entry updates the SysOption rows whose remark, not Name,
                                // equals the key, with key and value escaped. This server form
                                // also sets the version column to the low1 mark, while the bulk
                                // statement above uses low2.
                                strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}'," + UtilityHelper.LowVersionKey + "=" + UtilityHelper.TigerPlusVersion + ".low1 WHERE [remark]='{1}'", SqlText(tigerpay.ls_branch_machs[key]), SqlText(key)));
                            }
                        }
                        break;

                    case Utility.Product.ProductType.TigerPlusNoPack:

                        //开始编辑子系统
                        strSql.Append("UPDATE SysOption SET OptionValue='MCH_ID_PLACEHOLDER',remark='375' WHERE Name IN ('MchId','CIB_MchId','FY_MchId','LS_MchId')");
                        // For TigerPlusNoPack, the bulk statement just above also sets remark to
                        // 375 on the four rows and writes no version column, and there is no
                        // VIPData step. The other statements match the server case.
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenTigerPayName + "'", SqlText(tigerpay.MiddleWareUrl)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_BranchNo'", SqlText(tigerpay.ccb_branchno)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchId'", SqlText(tigerpay.ccb_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchKey'", SqlText(tigerpay.ccb_mchkey)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_PosId'", SqlText(tigerpay.ccb_posid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='FY_MchId'", SqlText(tigerpay.fy_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='First_Pay'", SqlText(tigerpay.first_pay)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.IsOpenBranchName + "'", tigerpay.IsOpenBranch ? 1 : 0));
                        if (tigerpay.IsOpenBranch)
                        {
                            strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenBranchTigerPayName + "'", SqlText(tigerpay.BranchMiddleWareUrl)));
                        }
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='LS_MchId'", SqlText(tigerpay.ls_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchId'", SqlText(tigerpay.cib_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchKey'", SqlText(tigerpay.cib_mchkey)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue={0} WHERE Name='nouploaditem'", tigerpay.nouploaditem ? "1" : "0"));

                        if (tigerpay.ls_branch_machs != null)
                        {
                            foreach (string key in tigerpay.ls_branch_machs.Keys)
                            {
                                // This uses the same remark match as the server case but without
                                // the version column.
                                strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE [remark]='{1}'", SqlText(tigerpay.ls_branch_machs[key]), SqlText(key)));
                            }
                        }
                        break;

                    default:

                        //开始编辑子系统
                        strSql.Append("UPDATE SysOption SET OptionValue='MCH_ID_PLACEHOLDER' WHERE Name IN ('MchId','CIB_MchId','FY_MchId','LS_MchId')");
                        // In the default case the bulk statement sets only OptionValue, touching
                        // no version column or remark.
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenTigerPayName + "'", SqlText(tigerpay.MiddleWareUrl)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_BranchNo'", SqlText(tigerpay.ccb_branchno)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchId'", SqlText(tigerpay.ccb_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_MchKey'", SqlText(tigerpay.ccb_mchkey)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CCB_PosId'", SqlText(tigerpay.ccb_posid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='FY_MchId'", SqlText(tigerpay.fy_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='First_Pay'", SqlText(tigerpay.first_pay)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.IsOpenBranchName + "'", tigerpay.IsOpenBranch ? 1 : 0));
                        if (tigerpay.IsOpenBranch)
                        {
                            strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='" + UtilityHelper.OpenBranchTigerPayName + "'", SqlText(tigerpay.BranchMiddleWareUrl)));
                        }
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='LS_MchId'", SqlText(tigerpay.ls_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchId'", SqlText(tigerpay.cib_mchid)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE Name='CIB_MchKey'", SqlText(tigerpay.cib_mchkey)));
                        strSql.Append(string.Format("UPDATE SysOption SET OptionValue={0} WHERE Name='nouploaditem'", tigerpay.nouploaditem ? "1" : "0"));

                        // The Count check only skips an empty loop, since an empty dictionary
                        // writes nothing in the other cases either.
                        if (tigerpay.ls_branch_machs != null && tigerpay.ls_branch_machs.Count != 0)
                        {
                            foreach (string key in tigerpay.ls_branch_machs.Keys)
                            {
                                strSql.Append(string.Format("UPDATE SysOption SET OptionValue='{0}' WHERE [remark]='{1}'", SqlText(tigerpay.ls_branch_machs[key]), SqlText(key)));
                            }
                        }
                        break;
                }

                // All collected statements run as one command in one transaction. TigerPlusNoPack
                // and the default case touch no VIPData or notice rows.
                IDbTransaction currentTransaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(currentTransaction, strSql.ToString(), null);

                // The success text is set before Commit; if Commit throws, the catch replaces it
                // with the logged error text.
                message = "保存成功，门店需点击\"下载配置\"使之生效！";

                currentTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // As in the other writers, the message is the text returned by
                // WriterErrorLogToDataBase, and the method reports false.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("Error in TigerPay", "保存失败" + ex.ToString());
                return false;
            }
        }
    }
}
