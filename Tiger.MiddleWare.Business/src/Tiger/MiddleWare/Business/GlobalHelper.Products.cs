/*
 * Provides helper operations for log cleanup, product licence checks, Windows service restarts and
 * a one-off database reset. The licence methods each call
 * InstallProductHelper.GetRealInstalledProducts afresh and compare ProductCode strings with
 * ProductType enum names. Two methods start their own threads and return at once, so callers get
 * no result or error from that work. The only shared state is the ls_meituan_logs list, which
 * HasExistPrelogs reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ServiceProcess;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using System.Data.SqlClient;
using System.Data;
using Tiger.Utility.Product;
using System.Threading;

namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        /// <summary>
        /// 获取美团订单logs
        /// </summary>
        List<LogEntry> ls_meituan_logs = new List<LogEntry>();

        /// <summary>
        /// Starts one thread that scans every file under the log folder (Logs in the application
        /// base directory) and its subfolders, deleting those created more than 40 days ago, then
        /// repeats every five days for the life of the process.
        /// </summary>
        public void DeleteLogFiles()
        {
            // The loop has no exit. The background flag set below keeps it from blocking process
            // shutdown.
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // The 40-day cutoff uses DateTime.Now for each file. On a given pass, a
                        // file created 41 days earlier is deleted. One created 39 days earlier
                        // waits for a later pass, up to five days later.
                        var files = new DirectoryInfo(ZaldeRix.Define.LogsPath).GetFiles("*.*", SearchOption.AllDirectories)
                            .Where(a => a.CreationTime < DateTime.Now.AddDays(-40)).ToList();
                        if (files != null && files.Count() > 0)
                        {
                            int totalCount = files.Count();
                            for (int i = 0; i < totalCount; i++)
                            {
                                // The list is taken once before deleting, so the delete order
                                // follows directory enumeration.
                                files.ToList()[i].Delete();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Continue still runs the finally block, so a failed pass also waits five
                        // days. A single failed Delete ends the remaining deletions for that pass.
                        continue;
                    }
                    finally
                    {
                        Thread.Sleep(TimeSpan.FromDays(5));
                    }
                }
            });
            // A background thread is ended when the process exits, so the endless loop never holds
            // the application open.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Matches on guid equality only. A null obj throws inside the predicate.
        /// </summary>
        public bool HasExistPrelogs(LogEntry obj)
        {
            return ls_meituan_logs.Exists(b => b.guid == obj.guid);
        }

        public void UpdateUploadLog(LogEntry log)
        {
        }

        /// <summary>
        /// 检查产品是否有权限，返回true有权限，fase无权限
        /// </summary>
        /// <param name="prodCode">产品代码</param>
        public bool CheckProductAuthority(string prodCode)
        {
            List<ProductInfo> lstPI = InstallProductHelper.GetRealInstalledProducts();
            // A null or empty installed-product list is treated as having no authority for any
            // code.
            if (lstPI == null || lstPI.Count < 1)
            {
                return false;
            }
            else
            {
                // The == comparison is ordinal and case-sensitive, so "bigao" does not match
                // "BiGao".
                if (lstPI.Exists(a => a.ProductCode == prodCode))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取产品到期日期
        /// </summary>
        public DateTime GetExpiryDate(string productCode)
        {
            // A product that is missing, or a list that is null or empty, yields the current time
            // rather than an error.
            DateTime result = DateTime.Now;
            List<ProductInfo> lstPI = InstallProductHelper.GetRealInstalledProducts();
            if (lstPI != null && lstPI.Count>0)
            {
                int totalCount = lstPI.Count;
                for (int i = 0; i < totalCount; i++)
                {
                    // If the same code appears twice, the first entry's ExpiryDate wins.
                    if (lstPI[i].ProductCode == productCode)
                    {
                        result = lstPI[i].ExpiryDate;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取当前产品型号基础版、标准版、企业版和专业版LMTD
        /// </summary>
        public string GetAvailableProductType()
        {
            string result = null;
            // Builds the 16 accepted codes from enum names: the base, Standard, Profession and
            // Enterprise editions, plus their Eleme, Meituan and Nuomi variants.
            List<string> availableProducts =
                       new List<ProductType>(new ProductType[]
                    {
                      ProductType.BiGao,
                      ProductType.BiGaoStandard,
                      ProductType.BiGaoProfession,
                      ProductType.BiGaoEnterprise,
                      ProductType.BiGaoForEleme,
                      ProductType.BiGaoStandardForEleme,
                      ProductType.BiGaoProfessionForEleme,
                      ProductType.BiGaoEnterpriseForEleme,
                      ProductType.BiGaoForMeituan,
                      ProductType.BiGaoStandardForMeituan,
                      ProductType.BiGaoProfessionForMeituan,
                      ProductType.BiGaoEnterpriseForMeituan,
                      ProductType.BiGaoForNuomi,
                      ProductType.BiGaoStandardForNuomi,
                      ProductType.BiGaoProfessionForNuomi,
                      ProductType.BiGaoEnterpriseForNuomi,

                    }).Select(a => a.ToString()).ToList();
            var installList = InstallProductHelper.GetRealInstalledProducts();
            if (installList == null || installList.Count < 1)
            {
                return null;
            }
            else
            {
                // Exists ensures that the following FirstOrDefault finds an item. The result
                // follows install-list order, not the array order. For example, installed [Other,
                // BiGaoStandardForMeituan, BiGao] returns "BiGaoStandardForMeituan".
                if (installList.Exists(a => availableProducts.Contains(a.ProductCode)))
                {
                    result = installList.FirstOrDefault(a => availableProducts.Contains(a.ProductCode)).ProductCode;
                }
            }
            return result;
        }

        /// <summary>
        /// 当前产品是否为云外卖
        /// </summary>
        /// <param name="prodCode">产品代码</param>
        public bool CheckIfEleme(string prodCode)
        {
            bool result = false;
            // Membership is an exact string match against the enum names, so a null or differently
            // cased prodCode returns false.
            List<string> eleme =
                       new List<ProductType>(new ProductType[]
                    {
                          ProductType.BiGaoForEleme,
                          ProductType.BiGaoStandardForEleme,
                          ProductType.BiGaoProfessionForEleme,
                          ProductType.BiGaoEnterpriseForEleme,
                    }).Select(a => a.ToString()).ToList();

            if (eleme.Contains(prodCode)) result = true;
            return result;
        }

        /// <summary>
        /// Same check as CheckIfEleme, against the four Meituan edition names.
        /// </summary>
        public bool CheckIfMeiTuan(string prodCode)
        {
            bool result = false;
            List<string> meituan =
                       new List<ProductType>(new ProductType[]
                    {
                          ProductType.BiGaoForMeituan,
                          ProductType.BiGaoStandardForMeituan,
                          ProductType.BiGaoProfessionForMeituan,
                          ProductType.BiGaoEnterpriseForMeituan,
                    }).Select(a => a.ToString()).ToList();

            if (meituan.Contains(prodCode)) result = true;
            return result;

        }
        /// <summary>
        /// Same check as CheckIfEleme, against the four Nuomi edition names.
        /// </summary>
        public bool CheckIfNuomi(string prodCode)
        {
            bool result = false;
            List<string> nuomi =
                       new List<ProductType>(new ProductType[]
                    {
                          ProductType.BiGaoForNuomi,
                          ProductType.BiGaoStandardForNuomi,
                          ProductType.BiGaoProfessionForNuomi,
                          ProductType.BiGaoEnterpriseForNuomi,
                    }).Select(a => a.ToString()).ToList();
            if (nuomi.Contains(prodCode)) result = true;
            return result;
        }

        /// <summary>
        /// 刷新服务端服务
        /// </summary>
        public string RefreshWindowsServer(string svcName)
        {
            try
            {
                var SvcControllerList = ServiceController.GetServices().ToList();
                if (SvcControllerList == null || SvcControllerList.Count < 1)
                {
                    return "将软件安装目录下的相关服务全部加入环境变量中";
                }
                else
                {
                    // Names are compared after ToLower, so the match ignores case. A null svcName
                    // throws here, and the exception's message is returned.
                    if (SvcControllerList.Exists(a => a.ServiceName.ToLower() == svcName.ToLower()))
                    {
                        ServiceController scer = SvcControllerList.First(a => a.ServiceName.ToLower() == svcName.ToLower());
                        // A service already Stopped is only started. Any other status, including a
                        // pending one, is stopped first.
                        if (scer.Status != ServiceControllerStatus.Stopped)
                        {
                            scer.Stop();
                            scer.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                            // Waits up to 30 seconds for the service to report Stopped (a
                            // timeout is returned as its message), then one more second before
                            // Start.
                            Thread.Sleep(TimeSpan.FromSeconds(1));
                        }
                        // Start failures, such as a disabled service, surface as the returned
                        // exception message.
                        scer.Start();
                    }
                    else
                    {
                        return "请将" + svcName + "添加到环境变量中";
                    }
                }
                return "服务重启成功";
            }
            catch (Exception e)
            {
                // Every failure returns text instead of throwing. Callers can tell success apart
                // only by comparing with the success message.
                return e.Message;
            }
        }

        public void InitPushNotificationDataBase(string cnstr)
        {
            // The thread is left as a foreground thread, so normal process exit waits until it
            // finishes its sleep.
            Thread thread = new Thread(() =>
            {
                try
                {
                using (SqlConnection connection = new SqlConnection(cnstr))
                {
                    connection.Open();
                    // The update runs inside this transaction. If it throws, Commit is skipped and
                    // the empty catch hides the error.
                    SqlTransaction tran = connection.BeginTransaction();
                    #region 查询
                    System.Collections.Generic.List<System.Data.IDbDataParameter> parameter = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                    //类初始化
                    Tiger.Utility.DbAccess.DbExecutor _dbExecutor = Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler.GetSqlHandler();
                    // The array is empty because the statement has no placeholders.
                    var _parameters = parameter.ToArray();
                    // With no WHERE clause, every channel row has the flag cleared.
                    _dbExecutor.ExecuteNonQuery(tran, @"UPDATE T_PUSH_NOTIFICATION_CHANNEL SET COURIER_CCZ_ENABLED = 0", _parameters);
                    tran.Commit();
                    #endregion
                    // Keeps the connection open for ten days before the using block disposes
                    // it.
                    Thread.Sleep(TimeSpan.FromDays(10));
                }
                }
                catch (Exception)
                {
                }
            });
            // The method returns as soon as the thread starts, before the update has run.
            thread.Start();
        }
    }
}
