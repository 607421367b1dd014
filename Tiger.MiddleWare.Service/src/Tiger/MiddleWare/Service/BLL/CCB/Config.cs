/*
 * Loads the CCB payment settings once, when the static constructor runs on first use of Config.
 * They come from system options and a key lookup, and are exposed as static members.
 */
using System;
using System.Data.SqlClient;
using System.Management;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.CCB
{
    public class Config
    {
        /// <summary>
        /// Set true at the end of loading even if the key lookup fails, since that failure is only
        /// logged. Stays false only when an exception is thrown.
        /// </summary>
        public static bool ConfigState = false;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Config()
        {
            try
            {
                PayUrl = "https://p35.ccb.com";//正式服务地址

                MchID = "";

                MchKey = "";

                PosID = "";

                BranchNo = "";

                // Each option value replaces its empty default and is then lower-cased, so a
                // stored "ABC" becomes "abc".
                MchID = GlobalHelper._Global.GetSysOptionValue("CCB_MchId", "");

                MchID = MchID.ToLower();

                PosID = GlobalHelper._Global.GetSysOptionValue("CCB_PosID", "");

                PosID = PosID.ToLower();

                BranchNo = GlobalHelper._Global.GetSysOptionValue("CCB_BranchNo", "");

                BranchNo = BranchNo.ToLower();

                // If the lookup fails, the failure is logged to the database and loading
                // continues.
                if (!SettingHelper.GetAlipayKey("CCB", out MchKey))//建行支付
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("建行支付密钥加载失败：", "未获取到建行支付密钥配置");
                }

                ConfigState = true;
            }
            catch (Exception ex)
            {
                //若报错記錄錯誤日誌
                GlobalHelper._Global.WriterErrorLogToDataBase("记载建行支付配置信息加载异常：", "记载中建行支付配置信息加载异常：" + ex.Message);
            }
        }

        /// <summary>
        /// 支付URL
        /// </summary>
        public static string PayUrl;

        /// <summary>
        /// 商户ID
        /// </summary>
        public static string MchID;

        /// <summary>
        /// 密钥
        /// </summary>
        public static string MchKey;

        /// <summary>
        /// 商户编号
        /// </summary>
        public static string PosID { get; set; }

        /// <summary>
        /// 分行编号
        /// </summary>
        public static string BranchNo { get; set; }

    }
}
