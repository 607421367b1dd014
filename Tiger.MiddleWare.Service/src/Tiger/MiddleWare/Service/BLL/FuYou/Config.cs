/*
 * Holds process-wide settings for the payment gateway. The static constructor fixes the scheme,
 * host, endpoint paths and charset, then calls LoadData to read the merchant ID from the system
 * options. DoMainTest switches the active host between two hard-coded names when a pair of probe
 * results includes a failure.
 */
using Tiger.MiddleWare.Business;
using System;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    public class Config
    {
        public static string NetWork;
        public static string DoMain;
        public static string PayUrl;
        public static string QueryUrl;
        public static string RefundUrl;
        public static string Charset;
        public static bool ConfigState;
        public static string MchID;
        private static List<bool> TestLogs;
        private static string lastNetWork;

        /// <summary>
        /// Reads the merchant ID from the system option store, defaulting to an empty string, and
        /// marks the config loaded. On any exception it writes the error to the database log, puts
        /// that call's return value in msg, leaves ConfigState unchanged and returns false.
        /// </summary>
        public static bool LoadData(ref string msg)
        {
            try
            {
                MchID = GlobalHelper._Global.GetSysOptionValue("wxPayAdMchId", "");
                ConfigState = true;
                return true;
            }
            catch (Exception exception)
            {
                msg = GlobalHelper._Global.WriterErrorLogToDataBase("聚合支付参数加载", "加载聚合支付参数异常：" + exception.Message);
                return false;
            }
        }

        static Config()
        {
            NetWork = "https";
            DoMain = "fundwx.fuioupay.com";
            PayUrl = "/getway/pay/wxpay";
            QueryUrl = "/getway/pay/query";
            RefundUrl = "/getway/pay/refund";
            lastNetWork = NetWork;
            Charset = "UTF-8";
            TestLogs = new List<bool>();
            string msg = "";
            // The load result is discarded here, so a failed first load leaves ConfigState at its
            // default of false for callers to check.
            LoadData(ref msg);
        }

        /// <summary>
        /// Probe results are judged in pairs, because the list is evaluated and cleared on every
        /// second call. For example, true then false swaps DoMain to the other host, while true
        /// then true leaves it unchanged. Exceptions are only logged, never rethrown.
        /// </summary>
        public static void DoMainTest(bool state)
        {
            try
            {
                TestLogs.Add(state);
                if (TestLogs.Count > 1)
                {
                    if (TestLogs.FindAll(delegate (bool r) {
                        return !r;
                    }).Count > 0)
                    {
                        if (DoMain == "fundwx.fuioupay.com")
                        {
                            DoMain = "fundwx-mert.fuioupay.com";
                        }
                        else
                        {
                            DoMain = "fundwx.fuioupay.com";
                        }
                    }
                    TestLogs.Clear();
                }
            }
            catch (Exception exception)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("富有聚合支付主域名检测异常", "异常信息" + exception.ToString());
            }
        }
    }
}
