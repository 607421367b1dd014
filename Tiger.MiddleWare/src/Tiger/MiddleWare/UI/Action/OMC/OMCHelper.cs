/*
 * Wraps reads and writes of the OMC_KEY system option behind one process-wide instance. The static
 * constructor stores that instance in an object field, Reload replaces it, and the _OMCHelper
 * property casts it back. GetDatabaseSettingInfo reads the option, SaveSetting writes it, and
 * Close writes an empty string to it. Each method reports success as a Boolean and returns text
 * through a message parameter. Clearing the option through Close makes
 * OMCFunction.CheckFunctionState return false on its next call.
 */
using System;
using System.Data.Odbc;
using System.ServiceModel;
using System.ServiceProcess;
using ZaldeRix;
using Tiger.MiddleWare.Business;

using SysException = System.Exception;

namespace Tiger.MiddleWare.UI.Action.OMC
{
    /// <summary>
    /// OMC服务
    /// </summary>
    class OMCHelper
    {
        private static Object _omcHelper;

        static OMCHelper()
        {
            _omcHelper = new OMCHelper();
        }

        /// <summary>
        /// 重新创建对象
        /// </summary>
        public static void Reload()
        {
            // The class has no instance fields, so the new object differs from the old one only by
            // identity. Callers that kept the earlier reference go on using that object.
            _omcHelper = new OMCHelper();
        }

        /// <summary>
        /// 获取OMCHelper静态对象
        /// </summary>
        /// <returns></returns>
        public static OMCHelper _OMCHelper
        {
            get
            {
                return (OMCHelper)_omcHelper;
            }
        }

        /// <summary>
        /// 关闭OMC服务
        /// </summary>
        /// <param name="message">友好提示</param>
        /// <returns>成功True 失败False（转到堆栈）</returns>
        public Boolean Close(ref string message)
        {
            try
            {
                // This empty value is what turns the function off for the next availability check.
                GlobalHelper._Global.SetSysOptionValue(Global.OMC_KEY, "");
                message = "操作失败，请第一时间联系系统开发或管理员获取[服务管理权限]。";

                return true;
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, this one returns the full exception text, including
                // the stack trace, instead of writing it to the database log.
                message = ex.ToString();

                return false;
            }
        }

        /// <summary>
        /// 从数据库中取相关配置信息
        /// </summary>
        /// <param name="omc_register_no">值</param>
        /// <returns>成功True 失败False（转到堆栈）</returns>
        public Boolean GetDatabaseSettingInfo(out string omc_register_no, ref string message)
        {
            // The out value is set before the try, so a failed read returns false with
            // omc_register_no left as String.Empty.
            omc_register_no = String.Empty;

            try
            {
                omc_register_no = GlobalHelper._Global.GetSysOptionValue(Global.OMC_KEY, "");
                
                return true;
            }
            catch (SysException ex)
            {
                // message receives whatever the error-log write returns.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("OMCHelper", ("GetDatabaseSettingInfo函数错误： " + ex.ToString()));

                return false;
            }
        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        /// <param name="message">友好提示</param>
        /// <returns>成功True 失败False（转到堆栈）</returns>
        public Boolean SaveSetting(string omc_register_no, out string message)
        {
            // A successful save returns an empty message.
            message = String.Empty;

            try
            {
                // The value is not checked, so saving "" has the same effect as Close.
                GlobalHelper._Global.SetSysOptionValue(Global.OMC_KEY, omc_register_no);

                return true;
            }
            catch (SysException ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("OMCHelper", ("SaveSetting函数错误： " + ex.ToString()));
                return false;
            }
        }
    }
}
