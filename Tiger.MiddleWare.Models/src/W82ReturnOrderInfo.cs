/*
 * Pairs one order header with its array of detail lines so both travel as a single data contract
 * value. In a default instance the header holds its default value and OrderDetails is null, so
 * readers must handle null as well as an empty array.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
	[DataContract()]
	public struct W82ReturnOrderInfo
	{
		private W82ReturnOrderMaster OrderMaster_;

		/// <summary>
		/// 订单头
		/// </summary>
		[DataMember]
		public W82ReturnOrderMaster OrderMaster
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.OrderMaster_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.OrderMaster_ = value;
			}
		}

		/// <summary>
		/// The getter returns the stored array itself, and struct copies share that array, so
		/// replacing an element through one copy is visible through all of them.
		/// </summary>
		private W82ReturnOrderDetail[] OrderDetails_;

		/// <summary>
		/// 订单明细
		/// </summary>
		[DataMember]
		public W82ReturnOrderDetail[] OrderDetails
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.OrderDetails_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.OrderDetails_ = value;
			}
		}
	}
}
