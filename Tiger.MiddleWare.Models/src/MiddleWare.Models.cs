namespace Tiger.MiddleWare.Models
{
	#region 类、接口
	#region 退款标志
	/// <summary>
	/// 退款标志
	/// </summary>
	public enum BestRefundFlag
	{
		/// <summary>
		/// 退款
		/// </summary>
		退款 = 0,
		/// <summary>
		/// 已退款
		/// </summary>
		已退款 = 1,
		/// <summary>
		/// 部分退款
		/// </summary>
		部分退款 = 2,
		/// <summary>
		/// 已冲正
		/// </summary>
		已冲正 = 3
	}
	/// <summary>
	/// 退款标志
	/// </summary>
	public enum Best2RefundFlag
	{
		/// <summary>
		/// 退款
		/// </summary>
		退款 = 0,
		/// <summary>
		/// 已退款
		/// </summary>
		已退款 = 1,
		/// <summary>
		/// 部分退款
		/// </summary>
		部分退款 = 2,
		/// <summary>
		/// 已冲正
		/// </summary>
		已冲正 = 3
	}
	#endregion
	#endregion
}
