/*
 * Holds the static settings used to build Alipay gateway calls: the app ids, signing and
 * verification keys, the gateway address, the charset and the response format, all as public
 * mutable fields.
 */
using System;
using System.Xml.Serialization;
using Tiger;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
	public class Config
	{
        //应用私钥
        public static string RSA_RRIVATE_KEY = "YOUR_RSA_PRIVATE_KEY";
		//支付宝网关（固定）
		public static string URL = "https://openapi.alipay.com/gateway.do";
		//应用ID
		public static string APPID = "YOUR_APP_ID";
        //应用ID
        public static string NewAppid = "YOUR_NEW_APP_ID";
		//编码格式
		public static string CHARSET = "UTF-8";
		//返回数据格式
		public static string FORMAT = "json";
        //支付宝公钥
		public static string ALIPAY_PUBLIC_KEY = "YOUR_ALIPAY_PUBLIC_KEY";
	}
}
