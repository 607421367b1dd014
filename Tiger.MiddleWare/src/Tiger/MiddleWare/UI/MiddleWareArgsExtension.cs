using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// The settings window's names for the saved middleware settings.
    /// </summary>
    public static class MiddleWareArgsExtension
    {
        public static ProductType GetServerProductType(this MiddleWareArgs args)
        {
            return args.Product.ProductType;
        }

        public static ProductType ToProductType(this MiddleWareArgs args)
        {
            return args.Product.ProductType;
        }

        /// <summary>
        /// 数据库服务器（可带端口，"server,port"）
        /// </summary>
        public static string GetServerDatabaseName(this MiddleWareArgs args)
        {
            return args.DatabaseServer ?? "";
        }

        public static int GetMiddleWarePort(this MiddleWareArgs args)
        {
            return args.Port;
        }

        public static bool GetIsCheckMS(this MiddleWareArgs args)
        {
            return args.CheckServiceState;
        }

        public static int GetNumChkNum(this MiddleWareArgs args)
        {
            return args.CheckServiceNumber;
        }

        public static int GetNumCheckTime(this MiddleWareArgs args)
        {
            return args.CheckServiceTime;
        }

        public static bool GetIsCheckRun(this MiddleWareArgs args)
        {
            return args.CheckServiceRunState;
        }

        public static int GetCheckRunTime(this MiddleWareArgs args)
        {
            return args.CheckServiceRunTime;
        }

        public static bool GetIsSyncDateTime(this MiddleWareArgs args)
        {
            return args.SyncDateTime;
        }

        public static bool GetIsMinRun(this MiddleWareArgs args)
        {
            return args.MinRun;
        }

        public static bool GetAutoSyncTigerDomain(this MiddleWareArgs args)
        {
            return args.SyncTigerDomain;
        }

        public static string GetUserName(this MiddleWareArgs args)
        {
            return args.DatabaseUID;
        }

        public static string GetUserPwd(this MiddleWareArgs args)
        {
            return args.DatabasePWD;
        }

        public static bool GetRestartSys(this MiddleWareArgs args)
        {
            return args.AutoReStartSystem;
        }

        public static int GetRestartSysTime(this MiddleWareArgs args)
        {
            return args.AutoReStartSystemTime;
        }

        public static bool GetIsPayLog(this MiddleWareArgs args)
        {
            return args.WritePayLog;
        }

        public static bool GetIsUseTSL(this MiddleWareArgs args)
        {
            return args.HttpsTls;
        }

        public static int GetNetspeed(this MiddleWareArgs args)
        {
            return args.netwok_speed;
        }
    }
}
