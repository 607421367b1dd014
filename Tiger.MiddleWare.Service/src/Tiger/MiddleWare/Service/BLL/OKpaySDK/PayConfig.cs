/*
 * Holds the OKPay connection settings in static fields. The static constructor loads them once
 * from system options before the class is first used, passing "" as each option's default value,
 * and they are then shared by every caller.
 */
using System;
using Tiger.MiddleWare.Business;



namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
	public class PayConfig
	{
		public static string clientNo;
        public static string clientKey;
		public static string merchantId;
		public static string MainUrl;
		public const int  LOG_LEVENL=0;

		public PayConfig()
		{

		}
		static PayConfig()
		{
			clientNo = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("okpay_key_3des",""));
			clientKey = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("okpay_key_md5", ""));
			merchantId = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("okpay_key_merchantid", ""));
			MainUrl = Convert.ToString(GlobalHelper._Global.GetSysOptionValue("okpay_key_url", ""));
		}
	}
}
