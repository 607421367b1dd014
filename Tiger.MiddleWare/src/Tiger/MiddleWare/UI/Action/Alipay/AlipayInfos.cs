using System;
using ZaldeRix;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
	/// <summary>
	/// 支付宝配置信息
	/// </summary>
	public class AlipayInfos
	{
		/// <summary>
		/// 支付宝流水号
		/// </summary>
		public string SerialNo { get; set; }
		/// <summary>
		/// 参数PID
		/// </summary>
		public string PID { get; set; }
		/// <summary>
		/// 同步门店信息
		/// </summary>
		public AlipayShopInfo ShopInfo { get; set; }
	}
}
