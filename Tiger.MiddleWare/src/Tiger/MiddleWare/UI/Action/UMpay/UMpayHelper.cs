/*
 * Reads, saves and switches off a payment-mall configuration kept as key/value rows in
 * T_BussinessMallUrl (numeric MallChannel code to Url text), along with mall entries in
 * T_BussinessMall and dispatch flags in T_ScheduleTask. Each public method builds one
 * multi-statement SQL batch as a string, passes text values through ToSqlText, and runs the batch
 * through the shared DB helper from GlobalHelper._Global. GetDatabaseSettingInfo maps each code
 * onto a UMPaySettingInfo property, and SaveSetting upserts the same set of codes, so a code added
 * to one must also be added to the other. SaveSetting calls BranchOpen first when the branch flag
 * is set, and each of the two runs in its own transaction, while Close runs its batch without one.
 * Caught exceptions come back as a false result plus text in the message ref parameter.
 */
using Tiger.MiddleWare.Business;
using System.Web;
using System.Collections.Generic;
using Tiger.MiddleWare.Models.OpenToolInfo;
using System.Data;
using System.Collections;
using System;
using System.Text;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.UI.Action.UMpay
{
    /// <summary>
    /// Holds no instance fields, so any instance behaves the same as any other; callers reach it
    /// through the static _UMPayHelper property.
    /// </summary>
    class UMpayHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UMpayHelper()
        {

        }
        /// <summary>
        /// Typed as object and cast back in the getter. Reload swaps it for a new instance, and
        /// code that still holds the old one keeps working because there is no per-instance state.
        /// </summary>
        static object _umpayHelper = new UMpayHelper();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reload()
        {
            // Replaces the shared instance without locking, so a concurrent reader gets either the
            // old instance or the new one.
            _umpayHelper = new UMpayHelper();
        }
        /// <summary>
        /// Returns whichever instance Reload stored last.
        /// </summary>
        public static UMpayHelper _UMPayHelper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (UMpayHelper)_umpayHelper; }
        }
        /// <summary>
        /// 转义拼接到SQL中的文本
        /// </summary>
        private static string ToSqlText(object value)
        {
            // Doubling each single quote keeps a value inside its '...' literal in the
            // concatenated SQL, so O'Brien becomes O''Brien. A null value becomes an empty
            // literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 回滚并释放事务及其连接
        /// </summary>
        private static void RollbackAndRelease(IDbTransaction transaction)
        {
            // A null transaction means GetTransaction never returned, so there is nothing to roll
            // back or release.
            if (transaction == null)
            {
                return;
            }
            // The connection is read before the transaction is finished and disposed, so the
            // connection can still be disposed afterwards.
            IDbConnection connection = transaction.Connection;
            // Errors from Rollback are swallowed so the dispose calls below still run and the
            // caller can go on to log the original exception.
            try
            {
                transaction.Rollback();
            }
            catch
            {
            }
            // Disposes the transaction first, then the connection it was opened on.
            transaction.Dispose();
            if (connection != null)
            {
                connection.Dispose();
            }
        }
        #region 一码付开通分支接口方法
        /// <summary>
        /// 一码付开通分支接口方法，传入URL保存
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool BranchOpen(string url, ref string message)
        {
            // The transaction is committed only on success; the catch rolls it back when a
            // statement throws.
            IDbTransaction transaction = null;
            try
            {
                // The batch deletes and re-inserts the enabled mall row and then upserts its URL,
                // so repeated calls leave exactly one UMPay row of type 9 in T_BussinessMall.
                StringBuilder updateCommand = new StringBuilder();
                updateCommand.Append(@"/*一码付开通分支*/
");
                //清除掉已开启的记录
                updateCommand.Append(string.Format(@"delete from [dbo].[T_BussinessMall] where [MallChannel]='UMPay' and [MallType]=" + 9 + ";", new object[0]));
                // Separates the delete from the insert and merge statements that follow in the
                // same batch.
                updateCommand.Append("\r\n");
                //更新商城地址
                updateCommand.Append(string.Format(@"insert into [dbo].[T_BussinessMall]([MallChannel],[MallName],[MallType],[Enable]) values('UMPay','一码付'," + 9 + @",1);
merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('UMPay')) as source([MallChannel]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]='{0}'
when not matched by target then insert([MallChannel],[Url]) values('UMPay','{0}');", ToSqlText(url)));
                // The transaction is created only after the SQL text is complete, so an error
                // while building the text never opens a connection.
                transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // The whole batch goes to the server as one command inside the transaction, so the
                // delete, insert and merge succeed or fail together.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, updateCommand.ToString(), null);
                //提交事务
                transaction.Commit();
                // On success the transaction is committed and this method does not release it
                // here.
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back whatever the batch did before the failure, so the old T_BussinessMall
                // row is not left deleted.
                RollbackAndRelease(transaction);
                // The message comes from the logging helper's return value rather than straight
                // from the exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("一码付", "一码付开通分支接口异常，错误：" + ex.ToString());
                return false;
            }
        }
        #endregion
        #region 关闭一码付
        /// <summary>
        /// 关闭一码付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Close(ref string message)
        {
            // mallValue and mallCode hold a value read before the batch runs; what is read depends
            // on the product type branch below.
            object mallValue = null;
            string mallCode = "";
            bool result = false;
            try
            {
                StringBuilder command = new StringBuilder();
                // The product type chooses one of three behaviours: union version disables rows,
                // headquarters does nothing, and every other type deletes rows.
                ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                //联盟版
                if (productType == ProductType.UnionVersion)
                {
                    // ExecuteScalar returns the first column of the first matching row. A missing
                    // row gives null, which the next line turns into an empty string.
                    mallValue = GlobalHelper._Global.GetDBHelper().ExecuteScalar("Select [Trusteeship] from [dbo].[T_BussinessMall] where [MallChannel]='UMPay'", new IDbDataParameter[0]);
                    // A DBNull value also becomes an empty string here, because DBNull.ToString
                    // returns "".
                    mallCode = mallValue == null ? "" : mallValue.ToString();
                    command.Append("\r\n");
                    // In the union version the type-9 mall rows are kept but switched off with
                    // Enable=0, while the other branch deletes them.
                    command.Append(string.Format(@"/*一码付*/
update [dbo].[T_BussinessMall] set [Enable]=0 where [MallType]=" + 9 + ";", new object[0]));
                    command.Append(@"
update [dbo].[T_BussinessMallUrl] set [Url]='' where [MallChannel]='UMPay';");
                    command.Append(@"
/*停用自动商城*/");
                    // Removes the row that GetDatabaseSettingInfo reads into IsOpenBranch, so
                    // after closing that flag reads back as false.
                    command.Append(@"
delete from [dbo].[T_BussinessMallUrl] where [MallChannel]='1786110755';");
                    command.Append("\r\n");
                    // Only the type-9 Mall schedule task stops dispatching; other Mall tasks keep
                    // their flag.
                    command.Append(string.Format(@"update [dbo].[T_ScheduleTask] set [Dispatching]=0 where [TaskEntry]='Mall' and [TaskType]=" + 9 + ";", new object[0]));
                    command.Append("\r\n");
                    // Writes the Trusteeship value read at the start back onto every type-9 mall
                    // row, so all of them end up with the value of the first UMPay row.
                    command.Append(@"update [dbo].[T_BussinessMall] set [Trusteeship]='" + ToSqlText(mallCode) + "' where [MallType]=" + 9 + ";");
                }
                //总部
                else if (productType == ProductType.HeadQuarters)
                {
                    // Headquarters returns true before any SQL runs, and message is left
                    // untouched.
                    return true;
                }
                else
                {
                    // Saves the current UMPay URL before the batch clears it, so that it can be
                    // copied into the schedule task's Remark below.
                    mallValue = GlobalHelper._Global.GetDBHelper().ExecuteScalar("Select [Url] from [dbo].[T_BussinessMallUrl] where [MallChannel]='UMPay'", new IDbDataParameter[0]);
                    mallCode = mallValue == null ? "" : mallValue.ToString();
                    command.Append("\r\n");
                    // Unlike the union version, the mall row is deleted rather than disabled.
                    command.Append(string.Format(@"delete from [dbo].[T_BussinessMall] where [MallChannel]='UMPay' and [MallType]=" + 9 + ";", new object[0]));
                    command.Append(@"
/*一码付*/");
                    command.Append(@"
update [dbo].[T_BussinessMallUrl] set [Url]='' where [MallChannel]='UMPay';");
                    command.Append("\r\n");
                    command.Append("\r\n");
                    // Runs after the delete in the same batch, so the check sees the type-9 row
                    // already gone. Mall dispatching is switched off for every Mall task only when
                    // no other enabled mall of a different type remains.
                    command.Append(string.Format(@"if not exists(select 1 from [dbo].[T_BussinessMall] where [Enable]=1 and [MallType]<>" + 9 + @")
	update [dbo].[T_ScheduleTask] set [Dispatching]=0 where [TaskEntry]='Mall';", new object[0]));
                    command.Append("\r\n");
                    // Stores the URL read before the batch into Remark on the type-9 Mall task, so
                    // the cleared Url survives there.
                    command.Append(string.Format(@"update [dbo].[T_ScheduleTask] set [Remark]='{0}' where [TaskEntry]='Mall' and [TaskType]=" + 9 + ";", ToSqlText(mallCode)));
                }

                // Runs without a transaction, so a statement that fails part-way can leave the
                // earlier statements of the batch applied.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(command.ToString(), null);
                message = "关闭一码付成功";
                result = true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the raw exception text goes back to the caller and is
                // not written to the error log.
                message = ex.ToString();
                result = false;
            }
            return result;
        }
        #endregion
        #region 获取一码付配置
        /// <summary>
        /// 获取一码付配置
        /// </summary>
        /// <param name="umpay">输出一码付配置实体</param>
        /// <param name="message">异常消息</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetDatabaseSettingInfo(out UMPaySettingInfo umpay, ref string message)
        {
            // The out value is created before the try, so callers always get an object, which may
            // be partly filled if an exception stops the loop.
            umpay = new UMPaySettingInfo();
            try
            {
                // UTF-8 is the default encoding until a stored encoding row overrides it.
                umpay.Encoding = Encoding.UTF8;
                // These two system options give starting URLs, and table rows with the matching
                // codes overwrite them in the loop.
                umpay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("C196E6CE59BD2233B099EAE76300B1DD", "");
                umpay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("C196E6CE59BD2233B099EAE76300B1DC", "").Replace("Settlement", "");
                string cmdText = "SELECT [MallChannel],[Url],[Enable] FROM [dbo].[T_BussinessMallUrl]";

                // Reads every row of the table; rows whose code has no case fall through to
                // default and are ignored.
                DataSet reader = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(cmdText, null);
                IEnumerator enumrator = reader.Tables[0].Rows.GetEnumerator();
                try
                {
                    // Rows are applied in the order the query returns them; if a code appears
                    // twice, the later row wins.
                    while (enumrator.MoveNext())
                    {
                        DataRow model = (DataRow)enumrator.Current;
                        /*字段数据***********************************
                           统一码：MallChannel
                           类型：Type
                           商户号：MerchantId
                           数据key：DataKey
                           编码格式：Encoding
                           主url：MainUrl

                           获取订单的url:GetDetailUrl
                           提交订单url:SubmitOrderPayCode

                           查询url:QueryOrderCode
                           退款url:RefundOrderCode

                           冲正url:ReverseOrderCode
                           渠道url:Channel

                           签名证书:PrivateKeyPath
                           验签公钥:PublicKeyPath
                           ******************************************/
                        //根据统一码标志获取所需数据
                        switch (model["MallChannel"].ToString().Trim())
                        {
                            //自动商城开通状态
                            case "1786110755":
                                // Only the exact text "1" counts as open; SaveSetting writes 1 or
                                // 0 for this code.
                                umpay.IsOpenBranch = model["Url"].ToString().Trim() == "1";
                                break;

                            //商城地址
                            case "3510548587":
                                // Line breaks are stripped from inside the URL as well, not only
                                // trimmed from the ends.
                                umpay.MiddleWareUrl = model["Url"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                                break;
                            //分支商城地址
                            case "4057087124":
                                umpay.BranchMiddleWareUrl = model["Url"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                                break;
                            //一码付的地址信息
                            //(1).获取一码付的类型
                            case "3654499233":
                                umpay.Type = model["Url"].ToString().Trim();
                                break;
                            //(2).商户号
                            case "2538191920":
                                umpay.MerchantId = model["Url"].ToString().Trim();
                                break;
                            //(3)数据key
                            case "1224343233":
                                umpay.DataKey = model["Url"].ToString().Trim();
                                break;
                            //(4)编码
                            case "3915217531":
                                // GetEncoding throws for an unknown name, and the outer catch then
                                // returns false with the encoding left at UTF-8.
                                umpay.Encoding = Encoding.GetEncoding(model["Url"].ToString().Trim());
                                break;
                            //(5)主url
                            case "2045112438":
                                umpay.MainUrl = model["Url"].ToString().Trim();
                                break;
                            //一码付网关地址
                            //(1)获取订单url
                            case "661611760":
                                umpay.GetDetailUrl = model["Url"].ToString().Trim();
                                break;
                            //(2)提交订单url
                            case "1415108618":
                                umpay.SubmitOrderPayCode = model["Url"].ToString().Trim();
                                break;
                            //(3)查询订单url
                            case "2200074694":
                                umpay.QueryOrderCode = model["Url"].ToString().Trim();
                                break;
                            //(4)退款url
                            case "3170162588":
                                umpay.RefundOrderCode = model["Url"].ToString().Trim();
                                break;
                            //(5)冲正url
                            case "4121409348":
                                umpay.ReverseOrderCode = model["Url"].ToString().Trim();
                                break;
                            //(6)通道url
                            case "3449803556":
                                umpay.Channel = model["Url"].ToString().Trim();
                                break;
                            //等待时间
                            case "3240687071":
                                // int.Parse throws on empty or non-numeric text, which also ends
                                // the whole read with false.
                                umpay.WaitTime = int.Parse(model["Url"].ToString().Trim());
                                break;
                            //签名证书
                            case "3916439273":
                                umpay.PrivateKeyPath = model["Url"].ToString().Trim();
                                break;
                            //验签公钥
                            case "2530242528":
                                umpay.PublicKeyPath = model["Url"].ToString().Trim();
                                break;
                            // Codes this method does not know about are skipped without error.
                            default:
                                break;
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed only when it implements IDisposable, the same
                    // cleanup a foreach loop would perform.
                    IDisposable d = enumrator as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }
                // True means every row was read and parsed without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // Fields set before the failure stay on umpay, so callers should check the result
                // before using it.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("一码付", "获取一码付配置异常：" + ex.ToString());
                return false;
            }
        }
        #endregion

        #region 保存一码付配置
        /// <summary>
        /// 保存一码付配置
        /// </summary>
        /// <param name="umpay">输出一码付配置实体</param>
        /// <param name="message">异常消息</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveSetting(UMPaySettingInfo umpay, ref string message)
        {
            StringBuilder updateCommand;
            IDbTransaction transaction = null;
            bool result;
            try
            {
                // BranchOpen commits in its own transaction before this method's batch starts, so
                // if the batch below fails the branch mall row stays saved.
                if (umpay.IsOpenBranch)
                {
                    // When BranchOpen fails, message already holds its logged error text and
                    // nothing below runs.
                    if (!this.BranchOpen(umpay.BranchMiddleWareUrl, ref message))
                    {
                        return false;
                    }
                }
                // Each setting is written with a MERGE on its code, so a missing row is inserted
                // and an existing one updated; HOLDLOCK keeps concurrent saves from inserting the
                // same code twice.
                updateCommand = new StringBuilder();
                updateCommand.Append(@"/*保存统一码设置*/");
                updateCommand.Append("\r\n");
                //商城地址
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3510548587','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.MiddleWareUrl)));
                // Each label comment is appended after the MERGE it names, not before it.
                updateCommand.Append(@"/*商城地址*/");
                updateCommand.Append("\r\n");
                //一码付的地址信息
                //(1).获取一码付的类型
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3654499233','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.Type)));
                updateCommand.Append(@"/*类型*/");
                updateCommand.Append("\r\n");
                //(2).商户号
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('2538191920','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.MerchantId)));
                updateCommand.Append(@"/*商户号*/");
                updateCommand.Append("\r\n");
                //(3)数据key
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('1224343233','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.DataKey)));
                updateCommand.Append(@"/*数据key*/");
                updateCommand.Append("\r\n");
                //(4)编码
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3915217531','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.Encoding.BodyName)));
                updateCommand.Append(@"/*编码*/");
                updateCommand.Append("\r\n");
                //等待时间
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3240687071','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", umpay.WaitTime));
                // WaitTime is an int and goes into the text without ToSqlText, since an integer
                // has no quotes to escape.
                updateCommand.Append(@"/*等待时间*/");
                updateCommand.Append("\r\n");
                //签名证书
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3916439273','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.PrivateKeyPath)));
                updateCommand.Append(@"/*签名证书*/");
                updateCommand.Append("\r\n");
                //验签公钥
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('2530242528','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.PublicKeyPath)));
                updateCommand.Append(@"/*验签公钥*/");
                updateCommand.Append("\r\n");
                //(5)主url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('2045112438','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.MainUrl)));
                updateCommand.Append(@"/*主url*/");
                updateCommand.Append("\r\n");
                //一码付网关地址
                //(1)获取订单url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('661611760','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.GetDetailUrl)));
                updateCommand.Append(@"/*获取订单url*/");
                updateCommand.Append("\r\n");
                //(2)提交订单url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('1415108618','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.SubmitOrderPayCode)));
                updateCommand.Append(@"/*提交订单url*/");
                updateCommand.Append("\r\n");
                //(3)查询订单url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('2200074694','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.QueryOrderCode)));
                updateCommand.Append(@"/*查询订单url*/");
                updateCommand.Append("\r\n");
                //(4)退款url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3170162588','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.RefundOrderCode)));
                updateCommand.Append(@"/*退款url*/");
                updateCommand.Append("\r\n");
                //(5)冲正url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('4121409348','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.ReverseOrderCode)));
                updateCommand.Append(@"/*冲正url*/");
                updateCommand.Append("\r\n");
                //(6)通道url
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('3449803556','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.Channel)));
                updateCommand.Append(@"/*通道url*/");
                updateCommand.Append("\r\n");
                //自动商城开通状态
                updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('1786110755','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", (umpay.IsOpenBranch ? 1 : 0)));
                // The flag is stored as 1 or 0, which matches the "1" check in
                // GetDatabaseSettingInfo and in the scheduling block below.
                updateCommand.Append(@"/*开通状态*/");
                //分支商城地址
                if (umpay.IsOpenBranch)
                {
                    // The branch URL is written only while the branch is open; closing it keeps
                    // the last stored URL.
                    updateCommand.Append("\r\n");
                    updateCommand.Append(string.Format(@"merge into [dbo].[T_BussinessMallUrl] with(holdlock) as target
using(values('4057087124','{0}'))as source([MallChannel],[Url]) on target.[MallChannel]=source.[MallChannel]
when matched then update set [Url]=source.[Url]
when not matched by target then insert([MallChannel],[Url]) values(source.[MallChannel],source.[Url]);", ToSqlText(umpay.BranchMiddleWareUrl)));
                }
                //商城调度
                updateCommand.Append(@"
/*商城调度*/");
                updateCommand.Append("\r\n");
                // Reads the flag just merged in this same batch, so the decision follows the value
                // being saved.
                updateCommand.Append(@"if exists(select 1 from [dbo].[T_BussinessMallUrl] where [MallChannel]='1786110755' and [Url]='1')");
                updateCommand.Append(@"
begin
	update [dbo].[T_ScheduleTask] set [Dispatching]=1 where [TaskEntry]='Mall';");
                updateCommand.Append(@"
end");
                updateCommand.Append(@"
else");
                updateCommand.Append("\r\n");
                // With the branch closed, Mall dispatching is switched off only when no enabled
                // mall of any type remains in T_BussinessMall.
                updateCommand.Append(@"begin
	update [dbo].[T_ScheduleTask] set [Dispatching]=0 where [TaskEntry]='Mall' and not exists(select 1 from [dbo].[T_BussinessMall] where [Enable]=1);");
                updateCommand.Append("\r\n");
                updateCommand.Append(@"
end");
                // As in BranchOpen, the transaction is opened only after the whole batch text has
                // been built.
                transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, updateCommand.ToString(), null);
                message = "保存一码付配置成功";
                // message is set before Commit, so a commit failure replaces it with the logged
                // error text in the catch.
                transaction.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                // Rolls back only this method's batch; changes already committed by BranchOpen
                // stay in place.
                RollbackAndRelease(transaction);
                message = GlobalHelper._Global.WriterErrorLogToDataBase("一码付", "保存一码付配置异常：" + ex.ToString());
                result = false;
            }
            return result;
        }
        #endregion

    }


}
