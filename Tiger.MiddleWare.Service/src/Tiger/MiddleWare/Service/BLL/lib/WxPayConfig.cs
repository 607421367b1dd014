using System;
using System.Collections.Generic;
using System.Data;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /// <summary>
    /// 微信支付配置: the merchant's WeChat Pay settings, loaded from SET_WECHAT where the
    /// management UI saves them.
    /// </summary>
    public static class WxPayConfig
    {
        public static string APPID = "";
        public static string MCHID = "";

        /// <summary>
        /// 商户支付密钥: signs requests and checks replies.
        /// </summary>
        public static string KEY = "";

        public static string SSLCERT_PATH = "";
        public static string SSLCERT_PASSWORD = "";

        /// <summary>
        /// 终端IP, sent as spbill_create_ip.
        /// </summary>
        public static string IP = "";

        /// <summary>
        /// 代理地址; empty for none.
        /// </summary>
        public static string PROXY_URL = "";

        public static bool NoUploadItem = false;

        /// <summary>
        /// 支付网关地址 and the face-pay gateway address.
        /// </summary>
        public static string API_URL = "https://api.mch.weixin.qq.com";
        public static string FACE_API_URL = "https://payapp.weixin.qq.com";

        /// <summary>
        /// Branch number (the "b" rows of SET_WECHAT, "b" removed) to its sub-merchant number.
        /// </summary>
        private static Dictionary<string, string> branchMchs = new Dictionary<string, string>();

        /// <summary>
        /// 加载微信配置
        /// </summary>
        public static bool LoadData(ref string message)
        {
            try
            {
                Dictionary<string, string> branches = new Dictionary<string, string>();
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select * from SET_WECHAT").Tables[0].Rows)
                {
                    string name = dr["NAME"].ToString().Trim();
                    string value = dr["VALUE"].ToString().Trim();
                    if (name.Contains("b"))
                    {
                        branches[name.Replace("b", "")] = value;
                        continue;
                    }
                    switch (name)
                    {
                        case "WechatAPPID": APPID = value; break;
                        case "MchID": MCHID = value; break;
                        case "MchKey": KEY = value; break;
                        case "SslcertPath": SSLCERT_PATH = value; break;
                        case "SslcertKey": SSLCERT_PASSWORD = value; break;
                        case "IP": IP = value; break;
                        case "ProxyUrl": PROXY_URL = value; break;
                        case "NoUploadItem": NoUploadItem = value == "1"; break;
                    }
                }
                branchMchs = branches;
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("WxPayConfig", "加载微信配置失败:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The merchant that takes payments for a branch: the branch's sub-merchant when one is
        /// set (app_id then stays empty: the service provider's app is used), else the merchant
        /// itself.
        /// </summary>
        public static WechatMchInfo GetWechatMch(string branchNo)
        {
            string subMch;
            if (branchNo != null && branchMchs.TryGetValue(branchNo, out subMch) && subMch != "")
            {
                return new WechatMchInfo { mch_id = subMch, face_mch_id = subMch };
            }
            return new WechatMchInfo { app_id = APPID, mch_id = MCHID };
        }
    }
}
