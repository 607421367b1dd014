/*
 * Reads UMPay payment settings from system options once, in a static constructor, into the shared
 * static _UMPaySettingInfo, and passes the key file paths to SignUtil. The settings object is
 * filled in a local variable and stored in the field only after every read succeeds. Any exception
 * is written to the error log instead of propagating, which leaves _UMPaySettingInfo null.
 */
using System;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    class Config
    {
        /// <summary>
        /// Shared by all callers; stays null if the static constructor catches an exception.
        /// </summary>
        public static UMPaySettingInfo _UMPaySettingInfo;
        /// <summary>
        /// Runs once, before the first access to a Config member.
        /// </summary>
        static Config()
        {
            try
            {
                UMPaySettingInfo settingInfo = new UMPaySettingInfo();
                settingInfo.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("MIDDLEWARE", "");
                settingInfo.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "");
                settingInfo.MerchantId = GlobalHelper._Global.GetSysOptionValue("UMPayMerchantId", "");
                settingInfo.DataKey = GlobalHelper._Global.GetSysOptionValue("DataKey", "");
                settingInfo.SubmitOrderPayCode = GlobalHelper._Global.GetSysOptionValue("SubmitOrderPayCode", "");
                settingInfo.QueryOrderCode = GlobalHelper._Global.GetSysOptionValue("QueryOrderCode", "");
                settingInfo.RefundOrderCode = GlobalHelper._Global.GetSysOptionValue("RefundOrderCode", "");
                settingInfo.ReverseOrderCode = GlobalHelper._Global.GetSysOptionValue("ReverseOrderCode", "");
                settingInfo.Channel = GlobalHelper._Global.GetSysOptionValue("Channel", "");
                settingInfo.MainUrl = GlobalHelper._Global.GetSysOptionValue("MainUrl", "");
                settingInfo.GetDetailUrl = GlobalHelper._Global.GetSysOptionValue("GetDetailUrl", "");
                settingInfo.PrivateKeyPath = GlobalHelper._Global.GetSysOptionValue("PrivateKeyPath", "");
                settingInfo.PublicKeyPath = GlobalHelper._Global.GetSysOptionValue("PublicKeyPath", "");
                // A missing or non-numeric WaitTime option leaves WaitTime at its default value.
                int waitTime;
                if (int.TryParse(GlobalHelper._Global.GetSysOptionValue("WaitTime", ""), out waitTime))
                    settingInfo.WaitTime = waitTime;
                settingInfo.Type = GlobalHelper._Global.GetSysOptionValue("Type", "");
                // Encoding.GetEncoding throws for an unsupported encoding name, which lands in the
                // catch below and leaves the field unassigned.
                settingInfo.Encoding = Encoding.GetEncoding(GlobalHelper._Global.GetSysOptionValue("Encoding", "UTF-8"));
                // Set only after every option has been read, so a failure partway through leaves
                // the field null rather than partly filled.
                _UMPaySettingInfo = settingInfo;
                // SignUtil gets the key paths only on success; on failure its paths keep whatever
                // values they held before.
                SignUtil.prikeyPath = _UMPaySettingInfo.PrivateKeyPath;
                SignUtil.pubkeyPath = _UMPaySettingInfo.PublicKeyPath;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so type initialization still completes.
                GlobalHelper._Global.WriterErrorLogToDataBase("FOGPaySubmitOrderPayService", "初始化错误："+e.ToString());
            }
        }
    }
}
