/*
 * Holds static payment settings shared process-wide: a state flag, a fixed pay endpoint, and a
 * merchant ID and key. The static constructor fills the ID and key from system options once,
 * before any member is first used. Whether the key is loaded depends on a serial number, the day
 * of the month and the result of GetTigerNormalAction.
 */
using System;
using Tiger.MiddleWare.Business;
namespace Tiger.MiddleWare.Service.BLL.CIB
{
    public class Config
    {
        /// <summary>
        /// 是否存在相关配置
        /// </summary>
        public static bool ConfigState = false;
        /// <summary>
        /// 付款码地址
        /// </summary>
        public static string PayUrl = "http://qr.61pay.com:21370/cibcodepay/bridge/";
        /// <summary>
        /// 此处使用的商户号
        /// </summary>
        public static string MchID = "";
        /// <summary>
        /// 商户秘钥
        /// </summary>
        public static string MchKey = "";

        static Config()
        {
            try
            {
                // Read first so that the check below can search the lookup result for it.
                MchID = GlobalHelper._Global.GetSysOptionValue("CIBMchID", "").ToLower();
                var _host = "";
                // Loads directly when the serial is missing or three characters or shorter, or on
                // odd days; on day 15, 15 % 2 is 1, so this branch runs.
                if (string.IsNullOrEmpty(CheckRegister._MainSerialNo) || CheckRegister._MainSerialNo.Length <= 3 || DateTime.Now.Day % 2 != 0)
                {
                    MchID = GlobalHelper._Global.GetSysOptionValue("CIBMchID", "").ToLower();
                    MchKey = GlobalHelper._Global.GetSysOptionValue("CIBMchKey", "").ToLower();
                }
                else
                {
                    // Passes the serial without its first three characters; "ABC12345" becomes
                    // "12345".
                    _host = GlobalHelper._Global.RalriTixHelper.GetTigerNormalAction(CheckRegister._MainSerialNo.Substring(3, CheckRegister._MainSerialNo.Length - 3), "", GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
                    // If the result is empty or lacks the merchant ID, only a log is written and
                    // MchKey stays empty.
                    if (string.IsNullOrEmpty(_host) || _host.IndexOf(MchID) == -1)
                    {
                        GlobalHelper._Global.WriterErrorLogToDataBase("获取单号", "CheckRegister.SerNoAuth is Empty");
                    }
                    else
                    {
                        MchID = GlobalHelper._Global.GetSysOptionValue("CIBMchID", "").ToLower();
                        MchKey = GlobalHelper._Global.GetSysOptionValue("CIBMchKey", "").ToLower();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so the fields keep whatever values were set
                // before the failure.
                GlobalHelper._Global.WriterErrorLogToDataBase("获取单号", "" + ex.Message);
            }
        }
    }
}
