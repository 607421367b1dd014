/*
 * Keeps one process-wide table of merchant identifiers keyed by branch. The table is loaded from
 * the database on first use and can be reloaded through LoadData, which also sets ConfigState and
 * NoUploadItem. GetMchID resolves a branch against the table, falling back to the "demo_user"
 * entry. DoMainTest takes network test results in pairs and switches NetWork between empty and the
 * stored name whenever a pair holds a failure.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.Timers;
using Tiger.Utility.Product;
using System.Data;
using Tiger.Utility.DbAccess;
namespace Tiger.MiddleWare.Service.BLL.LeShua
{
    public class Config
    {

        public static string NetWork = "";

        public static string Charset = "UTF-8";

        public static bool ConfigState = false;

        public static bool NoUploadItem = false;

        /// <summary>
        /// Keys are trimmed with hyphens removed, so " 01-02 " is stored as "0102" and GetMchID
        /// callers must pass that form.
        /// </summary>
        static Dictionary<string, string> BranchMchids = new Dictionary<string, string>();
        static List<bool> TestLogs = new List<bool>();

        static string lastNetWork = "SumaPay";

        /// <summary>
        /// Runs once before first static access and discards the error text, so a failed load shows
        /// only as ConfigState staying false.
        /// </summary>
        static Config()
        {
            string msg = "";
            LoadData(ref msg);
        }

        public static bool LoadData(ref string msg)
        {
            try
            {
                //读取所有的设置
                string sql = "";
                sql = GlobalHelper._Global._MiddleWareArgs.Product.ProductType == ProductType.CM_LeShua2 ?
                    "A94E8B4C-81B7-4521-A5F3-758103512439" :
                    "4805ED5D-0BAC-40A4-BDD0-03C4CFBF9918";
                // Clearing first makes a reload replace entries instead of merging them. A
                // duplicate normalized key makes Add throw, and the method returns false with the
                // rows read so far left in the table.
                BranchMchids.Clear();
                NoUploadItem = GlobalHelper._Global.GetSysOptionValue("demo_user", "T") == "T";

                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null).Tables[0].Rows)
                {
                    BranchMchids.Add(row["奥卡营业编号"].ToString().Trim().Replace("-", ""), row["demo_user"].ToString().Trim());
                }
                // Reached only after every row is added; on failure ConfigState keeps its previous
                // value.
                ConfigState = true;
                return true;
            }
            catch (Exception ex)
            {
                msg = GlobalHelper._Global.WriterErrorLogToDataBase("加载乐刷商户编号时出错", "错误：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 得到指定网点的商户编号
        /// </summary>
        /// <param name="branch"></param>
        /// <returns></returns>
        public static string GetMchID(string branch)
        {
            string result ;
            try
            {
                if (BranchMchids == null)
                {
                    throw new Exception("系统正在初始化...............");
                }
                // An empty table is treated as not yet loaded.
                if (BranchMchids.Count > 0)
                {
                    if (BranchMchids.ContainsKey(branch))
                    {
                        result = BranchMchids[branch];
                    }
                    else if (BranchMchids.ContainsKey("demo_user"))
                    {
                        result = BranchMchids["demo_user"];
                    }
                    else
                    {
                        throw new Exception("系统没有网点【"+branch+"】对应的证书");
                    }
                }
                else
                {
                    throw new Exception("系统正在初始化...............");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public static void DoMainTest(bool state)
        {
            try
            {
                TestLogs.Add(state);
                // Results are judged in pairs. True then false toggles NetWork on the second call,
                // while true then true changes nothing, and either way the list is emptied.
                if (TestLogs.Count > 1)
                {
                    if (TestLogs.FindAll(w => { return !w; }).Count > 0)
                    {
                        // A set network is cleared, and an empty one is restored to lastNetWork.
                        if (NetWork != "")
                        {
                            NetWork = "";
                        }
                        else
                        {
                            NetWork = lastNetWork;
                        }
                    }
                    TestLogs.Clear();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("处理主动网络测试是出错", "乐刷服务配置-异步接收线程-检测设备结束" + ex.ToString());
            }
        }
    }
}
