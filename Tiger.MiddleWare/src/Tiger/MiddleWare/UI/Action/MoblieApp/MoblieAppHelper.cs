/*
 * Keeps one shared helper instance in a static field, which the static constructor creates and
 * Reload replaces; callers reach it through the _MoblieAppHelper property. Close clears the two
 * system options that hold the mobile connection addresses. It reports the outcome through its
 * return value and the ref message.
 */
using System;
using Tiger.MiddleWare.Business;
using System.Net;
using System.Text.RegularExpressions;

namespace Tiger.MiddleWare.UI.Action.MoblieApp
{
    class MoblieAppHelper
    {
        /// <summary>
        /// Typed as Object, so the property getter casts it back on every read.
        /// </summary>
        private static Object _appHelper;

        static MoblieAppHelper()
        {
            _appHelper = new MoblieAppHelper();
        }

        /// <summary>
        /// 刷新移动端信息
        /// </summary>
        public static void Reload()
        {
            // Callers that already hold the previous instance keep using it; only later reads of
            // the property see the new one.
            _appHelper = new MoblieAppHelper();
        }

        /// <summary>
        /// 获得移动端帮助类
        /// </summary>
        public static MoblieAppHelper _MoblieAppHelper
        {
            get
            {
                return (MoblieAppHelper)_appHelper;
            }
        }

        /// <summary>
        /// 关闭移动端服务
        /// </summary>
        public bool Close(ref string message)
        {
            try
            {

                // Both options are cleared in order. If the first call throws, the second is never
                // reached, the message becomes the exception text and Close returns false.
                GlobalHelper._Global.SetSysOptionValue("TORVALIAMobileLink","");
                GlobalHelper._Global.SetSysOptionValue("appLink", "");
                message = "设置成功";
                return true;
            }
            catch (Exception ex)
            {

                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获得本机IP
        /// </summary>
        private string GetLocalIP()
        {
            try
            {
                IPAddress[] ipAddressList = Dns.GetHostAddresses(Dns.GetHostName());
                for (int i = 0; i < ipAddressList.Length; i++)
                {
                    Match match = Regex.Match(ipAddressList[i].ToString(), @"(\d+)(\.)(\d+)(\.)(\d+)(\.)(\d+)");   //筛选出ipv4地址
                    if (match.Success)
                    {
                        return match.Value;     //仅返回一个
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
    }
}
