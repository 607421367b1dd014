/*
 * Holds one order detail line as a serializable value type. Each public property reads or writes
 * its own private backing field with no checks or conversion. A data contract serializer picks up
 * every property marked DataMember under that property's own name. Because it is a struct,
 * assigning or passing it copies all fields, and a default instance has null strings and zero
 * decimals.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
	/// <summary>
	/// No Name or Namespace is given, so the contract name comes from the type name and the CLR
	/// namespace, and renaming either changes the serialized form.
	/// </summary>
	[DataContract()]
	public struct W82InOrderDetail
	{
		private string sheet_no_;

		/// <summary>
		/// (W87Wo1.SheetNo)
		/// </summary>
		[DataMember]
		public string sheet_no
		{
			// NoInlining keeps the JIT from inlining this accessor, so each read is a real call;
			// every accessor in this struct carries the same attribute.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sheet_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.sheet_no_ = value;
			}
		}

		private string line_no_;

		/// <summary>
		/// 行号(W87Wo1.LineNo)
		/// </summary>
		[DataMember]
		public string line_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.line_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.line_no_ = value;
			}
		}

		private string item_no_;

		/// <summary>
		/// 商品编码(W87Wo1.ItemNo)
		/// </summary>
		[DataMember]
		public string item_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.item_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.item_no_ = value;
			}
		}

		private string unit_no_;

		/// <summary>
		/// 订单单位(W87Wo1.UnitNo)
		/// </summary>
		[DataMember]
		public string unit_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.unit_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.unit_no_ = value;
			}
		}

		/// <summary>
		/// The factor is kept as text, and nothing here parses it or checks that it is numeric, so
		/// any arithmetic with it needs a conversion done elsewhere.
		/// </summary>
		private string unit_factor_;

		/// <summary>
		/// (W87Wo1.UnitFactor)
		/// </summary>
		[DataMember]
		public string unit_factor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.unit_factor_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.unit_factor_ = value;
			}
		}

		/// <summary>
		/// Prices and quantities use decimal, so values such as 0.1 are held exactly rather than as
		/// binary fractions.
		/// </summary>
		private decimal in_price_;

		/// <summary>
		/// 进价(W87Wo1.InPrice)
		/// </summary>
		[DataMember]
		public decimal in_price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.in_price_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.in_price_ = value;
			}
		}

		private decimal order_qty_;

		/// <summary>
		/// 订货数量(W87Wo1.OrderQty)
		/// </summary>
		[DataMember]
		public decimal order_qty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.order_qty_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.order_qty_ = value;
			}
		}

		/// <summary>
		/// sub_amt is stored, not derived: setting in_price to 2.50 and order_qty to 4 leaves
		/// sub_amt at whatever was last assigned (0 on a new instance), not 10.00, so callers must
		/// keep the three consistent.
		/// </summary>
		private decimal sub_amt_;

		/// <summary>
		/// 金额(W87Wo1.SubAmt)
		/// </summary>
		[DataMember]
		public decimal sub_amt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sub_amt_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.sub_amt_ = value;
			}
		}

		/// <summary>
		/// real_qty is independent of order_qty; no code here compares the two or limits either to
		/// a range, so negative values pass through unchanged.
		/// </summary>
		private decimal real_qty_;

		/// <summary>
		/// 发货数量(W87Wo1.RealQty)
		/// </summary>
		[DataMember]
		public decimal real_qty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.real_qty_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.real_qty_ = value;
			}
		}

		private string other1_;

		/// <summary>
		/// 其它1(W87Wo1.Other1)
		/// </summary>
		[DataMember]
		public string other1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.other1_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.other1_ = value;
			}
		}

		private string other2_;

		/// <summary>
		/// 其它2(W87Wo1.Other2)
		/// </summary>
		[DataMember]
		public string other2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.other2_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.other2_ = value;
			}
		}

		/// <summary>
		/// Unlike other1 and other2, other3 is a decimal, so it defaults to 0 instead of null and
		/// cannot express an absent value.
		/// </summary>
		private decimal other3_;

		/// <summary>
		/// 其它3(W87Wo1.Other3)
		/// </summary>
		[DataMember]
		public decimal other3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.other3_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.other3_ = value;
			}
		}

		private string remark1_;

		/// <summary>
		/// 备注1(W87Wo1.Remark1)
		/// </summary>
		[DataMember]
		public string remark1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.remark1_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.remark1_ = value;
			}
		}

		private string remark2_;

		/// <summary>
		/// 备注2(W87Wo1.Remark2)
		/// </summary>
		[DataMember]
		public string remark2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.remark2_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.remark2_ = value;
			}
		}

		/// <summary>
		/// No DataMember sets an Order value, so the serializer uses its default member ordering
		/// rather than the order in which the members are declared here.
		/// </summary>
		private string remark3_;

		/// <summary>
		/// 备注3(W87Wo1.Remark3)
		/// </summary>
		[DataMember]
		public string remark3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.remark3_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.remark3_ = value;
			}
		}
	}
}
