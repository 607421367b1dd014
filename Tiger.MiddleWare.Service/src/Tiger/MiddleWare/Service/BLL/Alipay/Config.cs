/*
 * Loads Alipay gateway settings from system options into static fields and builds a dictionary
 * that maps each branch to the credential it should use. The static constructor runs LoadData
 * once, and LoadData can be called again later to reload; each call clears AlipayTokens and fills
 * it again. In "ZFBGW" mode the tokens come from database rows keyed by branch id. Otherwise a
 * single default token is stored under the empty-string key. GetAlipayToken reads this dictionary
 * and falls back to the empty key when a branch has no entry of its own.
 */
using System;
using System.Collections.Generic;

using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;
using System.Data;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    public class Config
    {
        public static string _Charset = "utf-8";
        public static string _Sign_type = "RSA2";
        public static string _AppId = "";
        public static string _Version = "1.0";
        public static string _ServerUrl = "https://openapi.alipay.com/gateway.do";
        public static bool isMiniMch { get; set; }
        public static bool _UserMainBranch = false;

        public static bool NoUploadItem { get; set; }

        #region 授权Token信息

        private static string _Token = "";
        /// <summary>
        /// Keys are branch ids with hyphens removed, or the empty string for the default entry that
        /// GetAlipayToken uses as a fallback.
        /// </summary>
        public static Dictionary<string, AlipayTokenInfo> AlipayTokens = new Dictionary<string, AlipayTokenInfo>();

        #endregion
        #region 花呗分期手续费
        /// <summary>
        /// 花呗分期手续费
        /// </summary>
        public static decimal hb_fq_three_ratio = 0;
        public static decimal hb_fq_six_ratio = 0;
        public static decimal hb_fq_twelve_ratio = 0;
        /// <summary>
        /// 是否启用花呗分期下单参数
        /// </summary>
        public static bool hb_fq_is = false;
        #endregion

        /// <summary>
        /// 第三方应用授权(AlipayType 为 "2")所用的 app_auth_token: the default token
        /// </summary>
        public static string _AlipayApp2Token
        {
            get { return _Token; }
        }

        /// <summary>
        /// 付款人账号前的支付宝来源标记
        /// </summary>
        public const string Tag_ALIPAY = "ALIPAY:";

        public static string _AlipayType = "";

        static Config()
        {
            string msg = "";
            // The message is not used here, so a failed load shows only in the error log that
            // LoadData writes to the database.
            LoadData(ref msg);
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <returns></returns>
        public static bool LoadData(ref  string msg)
        {
            try
            {
                _Version = "1.0";
                //client_id
                _AppId = GlobalHelper._Global.GetSysOptionValue("Alipay_ClientID", "").ToLower();
                // Only the exact value "1" turns this flag on.
                NoUploadItem = GlobalHelper._Global.GetSysOptionValue("Alipay_NoUploadItem", "0").ToLower() == "1";
                _Sign_type = GlobalHelper._Global.GetSysOptionValue("Alipay_SignType", "").ToUpper();
                _Charset = GlobalHelper._Global.GetSysOptionValue("Alipay_Charset", "utf-8").ToLower();
                _Token = GlobalHelper._Global.GetSysOptionValue("AlipayToken", "");
                _AlipayType = GlobalHelper._Global.GetSysOptionValue("AlipayType", "");

                // Any value other than "0" (for example "2") enables the flag, and the next line
                // applies the same rule to IsMiniMchMode.
                int isUserMainBranch = GlobalHelper._Global.GetSysOptionValue("Alipay_UserMainBranch", "0").ToLower() == "0" ? 0 : 1;
                isMiniMch = (GlobalHelper._Global.GetSysOptionValue("IsMiniMchMode", "0").ToLower() == "0" ? 0 : 1) == 1;
                _UserMainBranch = isUserMainBranch == 1;

                _AppId = "YOUR_ALIPAY_APP_ID";
                // Decimal.Parse throws on a non-numeric option value, and the catch then returns
                // false before the clear below runs, so the token dictionary from the previous
                // load is kept.
                hb_fq_three_ratio = Decimal.Parse(GlobalHelper._Global.GetSysOptionValue("Alipay_Hbfq_three_ratio", "0"));
                hb_fq_six_ratio = Decimal.Parse(GlobalHelper._Global.GetSysOptionValue("Alipay_Hbfq_six_ratio", "0"));
                hb_fq_twelve_ratio = Decimal.Parse(GlobalHelper._Global.GetSysOptionValue("Alipay_Hbfq_twelve_ratio", "0"));

                // Clearing before refilling means a reload drops any branch that is no longer
                // configured, but an exception after this point leaves the dictionary only partly
                // filled.
                AlipayTokens.Clear();

                if (_AlipayType == "ZFBGW") {
                    string sql = "";
                    var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                    if (productType == ProductType.EllevoMedical) {
                        sql = "SELECT org_branchid, Token FROM ORG_ALIPAYACCOUNTS WHERE ProductCode = 'MZQD1E8VXYK8XKVB9ENV'";
                    } else {
                        sql = "SELECT org_branchid, Token FROM ORG_ALIPAYACCOUNTS WHERE ProductCode = 'MZQD1E8VXYK8XKVB9ENV'";
                    }
                    var dbHelper = GlobalHelper._Global.GetDBHelper();
                    var alitokens = dbHelper.ExecuteDataSet(sql, null).Tables[0].Rows;
                    foreach (DataRow alitoken in alitokens) {
                        // Each Token column holds "PID,token": " P1,T1 " is trimmed to "P1,T1" and
                        // gives PID "P1" and Token "T1". A value with no comma becomes the PID and
                        // leaves the Token empty.
                        var params_alitoken = alitoken["Token"].ToString().Trim();
                        string[] args = params_alitoken.Split(',');
                        // Add throws on a duplicate branch id once hyphens are removed, and that
                        // makes the whole load fail through the catch below.
                        AlipayTokens.Add(alitoken["org_branchid"].ToString().Trim().Replace("-",""), new AlipayTokenInfo {
                            PID = args.Length > 0 ? args[0] : "",
                            Token = args.Length > 1 ? args[1] : ""
                        });
                    }
                    // Returning here skips the default empty-key entry, so in this mode a branch
                    // without its own row has no fallback in GetAlipayToken.
                    return true;
                }
                // 默认token，如果非设置，则为空
                if (string.IsNullOrEmpty(_Token)) return true;
                AlipayTokens.Add("", new AlipayTokenInfo {
                    PID = "",
                    Token = _Token
                });
                
                return true;
            }
            catch(Exception err)
            {
                msg = GlobalHelper._Global.WriterErrorLogToDataBase("AlipayConfig", "备份程序加载AlipayConfig配置文件错误：" + err.ToString());
                return false;
            }
        }

        public static AlipayTokenInfo GetAlipayToken(string branch) {
            try {
                // The dictionary is empty when no default token is configured outside ZFBGW mode,
                // or when the query returns no rows.
                if (AlipayTokens == null || AlipayTokens.Count == 0) throw new Exception("当前没有加载支付宝的Tokens配置，branch:" + branch);
                AlipayTokenInfo token;
                while (true) {
                    // The lookup uses branch exactly as given, so a caller must pass the id
                    // without hyphens to match the keys LoadData stores, and a null branch makes
                    // ContainsKey throw.
                    if (AlipayTokens.ContainsKey(branch)) {
                        token = AlipayTokens[branch];
                        break;
                    }
                    if (AlipayTokens.ContainsKey("")) {
                        token = AlipayTokens[""];
                        break;
                    }
                    throw new Exception("没有相应的字典值！branch:" + branch);
                }
                // An entry built from a row with no comma has an empty Token and is rejected here
                // even though the lookup found it.
                if (string.IsNullOrEmpty(token.Token)) {
                    throw new Exception("支付宝Token不能为空");
                }
                return token;
            } catch (Exception ex) {
                throw ex;
            }
        }
    }
}
