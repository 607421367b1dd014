/*
 * Holds Alipay settings in static fields that the static constructor fills once, before first use.
 * Charset, sign type and version are fixed. The app id and token are set only when the
 * "NewVersion" system option is non-empty, and that option's value becomes the token.
 */
using System;
using System.Web;

using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    public class AutoPayConfig
    {
        # region  二铺识别扫码设置
        /// <summary>
        /// 编码格式
        /// </summary>
        public static string _Charset;
        /// <summary>
        /// 签名方式
        /// </summary>
        public static string _Sign_type;

        public static string _AppId;
        /// <summary>
        /// 版本
        /// </summary>
        public static string _Version;

        #region 支付宝交易返回，收银机系统鉴权(唯一)
        public static string _ServerUrl;
        #endregion

        public static string _Token;
        #endregion
        static AutoPayConfig()
        {
            _Charset = "UTF-8";
            _Sign_type = "RSA2";
            _AppId = "";
            _Version = "1.0";
            _ServerUrl = "";
            _Token = "";
            try
            {
                string strVersion = GlobalHelper._Global.GetSysOptionValue("NewVersion", "");
                _Version = "1.0";
                _Sign_type = "RSA2";
                _Charset = "UTF-8";
                // When the option is empty, _AppId and _Token keep their empty-string defaults
                // rather than null.
                if (!string.IsNullOrEmpty(strVersion))
                {
                    _AppId = "YOUR_ALIPAY_APP_ID";
                    _Token = strVersion;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the type still initializes with the
                // defaults above instead of failing on every later access.
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝支付", "读取参数配置失败:" + ex.ToString());
            }
        }
    }
}
