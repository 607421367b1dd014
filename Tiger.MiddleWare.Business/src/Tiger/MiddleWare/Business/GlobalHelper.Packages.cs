/*
 * Stores and reads per-product settings, keeps deployment packages in the W82Package table, and
 * waits for the Windows services this process depends on. The product type in _MiddleWareArgs
 * picks the settings table, so a save and a later read for the same product use the same table.
 * Packages are inserted from PackageInfo properties, and the read methods rebuild PackageInfo from
 * the same columns. Most methods catch every exception and turn it into a W82RetMsg whose Msg
 * holds the error text, and they hand data back through ref parameters. A static constructor sets
 * up shared log lists and a lock object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        #region 静态构造函数
        /// <summary>
        /// Runs once, before the type is first used, so the static log lists and lock exist before
        /// any instance code touches them.
        /// </summary>
        static GlobalHelper()
        {
            pay_logs = new List<LogEntry>();
            meituan_logs = new List<LogEntry>();
            locker = new object();
        }
        #endregion

        /// <summary>
        /// 依赖项是否启动
        /// </summary>
        /// <returns></returns>
        public bool WaitingServiceDependsRun(long timeout)
        {
            try
            {
                // A single stopwatch covers every dependency, so timeout limits the total wait,
                // not the wait per service. For example, with timeout 5000, if the first service
                // takes 4000 ms to reach Running, the second has only about 1000 ms left.
                var timewatcher = new Stopwatch();
                timewatcher.Start();
                var svrCtrls= ServiceController.GetServices();
                if (svrCtrls != null)
                {
                    // Keys of _serviceDepends are matched exactly against ServiceName, and the
                    // mapped value is the text used in the log messages.
                    foreach (string svcName in _serviceDepends.Keys)
                    {
                        var tmpSvcCtrl =
                            from ctrl in svrCtrls
                            where ctrl.ServiceName == svcName
                            select ctrl;
                        // A dependency that is not installed fails at once after one logged error
                        // and a one second pause, without waiting out the timeout.
                        if (tmpSvcCtrl == null || tmpSvcCtrl.Count() <= 0)
                        {
                            WriterErrorLogToDataBase("服务启动检查错误", string.Format("依赖服务:{0}不存在.", _serviceDepends[svcName]));
                            System.Threading.Thread.Sleep(1000);
                            return false;
                        }
                        var sc = tmpSvcCtrl.First();

                        // Polls every 200 ms. Refresh is needed because a ServiceController keeps
                        // the status it last read, so without it Status would never change and the
                        // loop would only end on timeout. The timeout is checked after each sleep,
                        // so the real wait can run up to one poll past it.
                        while (sc.Status != ServiceControllerStatus.Running)
                        {
                            System.Threading.Thread.Sleep(200);
                            sc.Refresh();
                            if (timewatcher.ElapsedMilliseconds > timeout)
                            {
                                var errmsg = string.Format("依赖服务:{0},未启动.", _serviceDepends[svcName]);
                                WriterErrorLogToDataBase("服务启动检查错误",errmsg);
                                return false;
                            }
                        }
                    }
                }         
                return true;
            }
            catch (Exception e)
            {
                // Any exception, such as one from querying the service manager, is logged and
                // reported as not started.
                WriterErrorLogToDataBase("服务启动检查错误",string.Format("{0}", e));
                return false;
            }
        }
        /// <summary>  
        /// 保存支付宝的分期信息到数据库  
        /// </summary>  
        /// <param name="paras">输入参数</param>  
        /// <returns>  
        /// State=表示操作是否成功  </returns>  
        public W82RetMsg SaveAlipayFQSetting(Dictionary<string, string> paras)
        {
            IDbTransaction trans = null;
            try
            {
                StringBuilder b = new StringBuilder();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // Each key adds two parameters, so the suffix grows in steps of two: the first key
                // uses @code0 and @value0, the second @code2 and @value2. That keeps names unique
                // within the one batch.
                foreach (string key in paras.Keys)
                {
                    string codeParam = "@code" + parameters.Count;
                    string valueParam = "@value" + parameters.Count;
                    parameters.Add(new System.Data.SqlClient.SqlParameter(codeParam, key));
                    // A null setting value is written as an empty string.
                    parameters.Add(new System.Data.SqlClient.SqlParameter(valueParam, (object)paras[key] ?? string.Empty));
                    // The continue in each case only moves on to the next key. The table chosen
                    // here has to match the one GetAlipayFQSetting reads for the same product
                    // type.
                    switch (_MiddleWareArgs.Product.ProductType) { 
                        case Utility.Product.ProductType.Meituan:
                        b.Append(string.Format(@"update Meituan_config set [value]={1}
                        where code={0};", codeParam, valueParam));
                         continue;
                        case Utility.Product.ProductType.Pay:
                         b.Append(string.Format(@"update business set [value]={1}
                        where code={0};", codeParam, valueParam));
                         continue;
                          default:
                         b.Append(string.Format(@"update config set [value]={1}
                        where code={0};", codeParam, valueParam));
                         continue;
                    }
                  
                }
                // All update statements run as one batch inside a single transaction, so the
                // settings are saved together or, if the batch throws, the catch rolls them back
                // and closes the connection. With an empty dictionary the batch text is empty.
                trans = GetDBHelper().GetTransaction();
                GetDBHelper().ExecuteNonQuery(trans, b.ToString(), parameters.ToArray());
                trans.Commit();
                return new W82RetMsg
                {
                    State = true,
                    Msg = "成功."
                }; ;
            }
            catch (Exception e)
            {
                // Nothing is cleaned up when the exception came before the transaction was opened.
                // The connection is taken first so it can still be disposed after the transaction
                // is. Rollback errors are swallowed so that both disposals still run.
                if (trans != null)
                {
                    IDbConnection conn = trans.Connection;
                    try { trans.Rollback(); } catch { }
                    trans.Dispose();
                    if (conn != null) conn.Dispose();
                }
                return new W82RetMsg()
                {
                    State = false,
                    Msg = "操作出现异常" + e.ToString()
                };
            }
        }

        /// <summary>  
        /// 获取支付宝的分期信息(从数据库)  
        /// </summary>  
        /// <param name="paras">输出参数</param>  
        /// <returns></returns>  
        public W82RetMsg GetAlipayFQSetting(ref Dictionary<string, string> paras)
        {
            try
            {
                // The reader is disposed by the using block even when a row fails to load.
                IDataReader dr;
                string sql = "";
                switch (_MiddleWareArgs.Product.ProductType)
                {
                    case Utility.Product.ProductType.Meituan:
                        // For Meituan this reads from Meituan_config, the same table the save path
                        // writes to.
                        sql = @"select code,value from Meituan_config";
                        break;
                    case Utility.Product.ProductType.Pay:
                        sql = @"select code,value from business";
                        break;
                    default:
                        sql = @"select code,value from config";
                        break;
                }
               
                dr= GetDBHelper().ExecuteReader(sql.ToString(), null);
                using (dr)
                {
                // The caller's dictionary is emptied and then refilled in place. Codes and values
                // are trimmed. Two codes that are equal after trimming make Add throw, and the
                // method then reports failure with the dictionary only partly filled. A null paras
                // also ends in the failure result.
                paras.Clear();
                while (dr.Read())
                {
                    paras.Add(dr[0].ToString().Trim(), dr[1].ToString().Trim());
                }
                }
                return new W82RetMsg() { State = true, Msg = "成功." };
            }
            catch (Exception e)
            {
                return new W82RetMsg() { State = false, Msg = "执行异常：" + e.ToString() };
            }
        }

        /// <summary>  
        /// 获取T82的产包列表  
        /// </summary>  
        /// <param name="type">产包类型：0.表示所有 1.QCys</param>  
        /// <param name="packages">产包列表信息</param>  
        /// <returns></returns>  
        public W82RetMsg GetPackageList(int type, string time, ref List<PackageInfo> packages)
        {
            
            try
            {
                // The list is replaced before the query, so the caller gets an empty list when the
                // query fails or finds nothing.
                packages = new List<PackageInfo>();
                string sql = @"select * from W82Package ";
                // A type of zero or less leaves out the type filter and returns every type. @type
                // is still passed whether or not the text uses it.
                if (type > 0) {
                    sql += " where type=@type ";
                }
                // The time condition is appended with "and" after a type filter, or with "where"
                // when there is none.
                if (!string.IsNullOrEmpty(time))
                {
                    sql += (type > 0 ? " and" : " where") + " posttime >@time ";
                }

               
                // An empty time sends an empty string for @time, which the query text does not use
                // in that case.
                DataSet ds = GetDBHelper().ExecuteDataSet(sql, new IDbDataParameter[]{
                    new System.Data.SqlClient.SqlParameter("@type",type),
                    new System.Data.SqlClient.SqlParameter("@time",string.IsNullOrEmpty(time)?"": time)
                });
                if (ds == null || ds.Tables[0] == null)
                {
                    return new W82RetMsg() { Msg = "未查询到相关信息" };
                }
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Columns map to properties as written: md5 to FileName, description to
                    // FileType, posttime to StartTime. AddPackageInfo writes them the same way.
                    // The type text is parsed into PackageType, so a stored value such as 1
                    // becomes the enum member with value 1. A value that does not parse throws,
                    // and the method reports failure.
                    packages.Add(
                        new PackageInfo()
                        {
                            PackageGuid = dr["guid"].ToString(),
                            PackType = (PackageType)Enum.Parse(typeof(PackageType), dr["type"].ToString().Trim()),
                            FileName = dr["md5"].ToString().Trim(),
                            FileType = dr["description"].ToString().Trim(),
                            StartTime = dr["posttime"].ToString(),
                            EndTime = dr["endtime"].ToString(),
                            VersionNo = dr["version"].ToString(),
                            PackageLength = (dr["content_length"] is DBNull || dr["content_length"].ToString() == "") ? 0 : long.Parse(dr["content_length"].ToString())
                        }
                        );

                }
                return new W82RetMsg() { State = true ,Msg="执行成功" };
            }
            catch (Exception e)
            {
                // Only Msg is set here, so State keeps the value W82RetMsg starts with.
                return new W82RetMsg()
                {
                    Msg = "执行出现异常 " + e.Message
                };
            }
        }

        /// <summary>
        /// 获取产包相关信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="package"></param>
        /// <returns></returns>
        public W82RetMsg GetPackageInfo(string type,string time, ref PackageInfo package)
        {
            try
            {
                // Takes only the newest row by posttime among those of the given type, and posted
                // after time when time is given.
                string sql = "select top 1 * from W82Package ";
                sql += " where type=@type ";
                if (!string.IsNullOrEmpty(time))
                {
                    sql += " and posttime >@time ";
                }
                sql += "order by posttime desc";

                DataSet ds = GetDBHelper().ExecuteDataSet(sql, new IDbDataParameter[]{
                    new System.Data.SqlClient.SqlParameter("@type",type),
                    new System.Data.SqlClient.SqlParameter("@time",string.IsNullOrEmpty(time)?"": time)
                });
                if (ds == null || ds.Tables[0] == null)
                {
                    return new W82RetMsg() { Msg = "未查询到相关信息" };
                }
                // The loop returns on its first row, so at most one package is built. With no rows
                // the method reports failure and leaves the caller's package unchanged.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    package = (
                        new PackageInfo()
                        {
                            PackageGuid = dr["guid"].ToString(),
                            PackType = (PackageType)Enum.Parse(typeof(PackageType), dr["type"].ToString().Trim()),
                            FileName = dr["md5"].ToString().Trim(),
                            FileType = dr["description"].ToString().Trim(),
                            StartTime = dr["posttime"].ToString(),
                            EndTime = dr["endtime"].ToString(),
                            VersionNo = dr["version"].ToString(),
                            PackageLength = (dr["content_length"] is DBNull || dr["content_length"].ToString() == "") ? 0 : long.Parse(dr["content_length"].ToString())
                        }
                        );
                    return new W82RetMsg() { State = true, Msg = "成功" };
                  
                }
                return new W82RetMsg() { State = false, Msg = "未找到相关产包" };
            }
            catch (Exception e)
            {
                return new W82RetMsg()
                {
                    Msg = "执行出现异常 " + e.Message
                };
            }
        }

        /// <summary>
        /// 产包内容信息
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public byte[] GetPackageContent(string guid)
        {
            try
            {
                string sql = @"select content from W82Package where guid=@Guid";
                DataSet ds = GetDBHelper().ExecuteDataSet(sql, new IDbDataParameter[]{
                    new System.Data.SqlClient.SqlParameter("@Guid",guid)
                });
                // Returns null for an unknown guid and for any exception, so callers cannot tell
                // these cases apart.
                if (ds == null || ds.Tables[0] == null || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                // The cast with as also gives null when the stored content is DBNull.
                return ds.Tables[0].Rows[0][0] as byte[];
            }
            catch (Exception e)
            {
                return null;
            }
        }


    /// <summary>  
    /// 添加T82的相关产包信息  
    /// </summary>  
    /// <param name="package">产包元数据  
    /// PackageGuid  
    /// PackType:包类型：1=QCys  
    /// FileName  
    /// FileType  
    /// StartTime  
    /// EndTime  
    /// VersionNo  
    /// PackageLength  
    /// </param>  
    /// <param name="content">产包的具体内容，Byte字节数据，使用Null表示为空</param>  
    /// <returns></returns>       
        public W82RetMsg AddPackageInfo(PackageInfo package, byte[] content)
        {
            try
            {
                string sql = @"insert into W82Package(GUID,Type,MD5,Description,PostTime,EndTime,Version,Content,content_length)  
                                                values(@Guid,@type,@MD5,@Description,@PostTime,@EndTime,@Version,@Content,@ContentLength)";
                     // PackType is stored as its integer value, which Enum.Parse in the read
                     // methods turns back into the enum. The stored content_length is
                     // PackageLength as given by the caller and is not worked out from content.
                     GetDBHelper().ExecuteNonQuery(sql, new IDbDataParameter[]{
                    new System.Data.SqlClient.SqlParameter("@Guid",package.PackageGuid),
                    new System.Data.SqlClient.SqlParameter("@type",(int)package.PackType),
                    new System.Data.SqlClient.SqlParameter("@MD5", package.FileName),
                     new System.Data.SqlClient.SqlParameter("@Description", package.FileType),
                      new System.Data.SqlClient.SqlParameter("@PostTime", package.StartTime),
                       new System.Data.SqlClient.SqlParameter("@EndTime", package.EndTime),
                        new System.Data.SqlClient.SqlParameter("@Version", package.VersionNo),
                        new System.Data.SqlClient.SqlParameter("@Content", content),
                        new System.Data.SqlClient.SqlParameter("@ContentLength", package.PackageLength)
                });
                return new W82RetMsg() { State = true, Msg="成功."};
            }
            catch (Exception e)
            {
               return new W82RetMsg() { Msg = "操作异常：" + e.Message  };
            }
        }
        /// <summary>  
        /// 删除T82的产包信息  
        /// </summary>  
        /// <param name="packageGuid">产包GUID</param>  
        /// <returns></returns>  
        public W82RetMsg DelPackageInfo(string packageGuid)
        {
            try
            {
                // The number of affected rows is not checked, so an unknown guid still reports
                // success.
                GetDBHelper().ExecuteNonQuery(@"delete from W82Package where guid=@Guid",
                    new IDbDataParameter[]
                { new System.Data.SqlClient.SqlParameter("@Guid", packageGuid) });
                return new W82RetMsg()
                {
                    Msg = "执行成功",
                    State = true
                };
            }
            catch (Exception e)
            {
                return new W82RetMsg()
                {
                    Msg = "执行异常 " + e.Message
                };
            }
        }
    }
}
