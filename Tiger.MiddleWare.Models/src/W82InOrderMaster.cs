/*
 * Holds an order header as a serializable value type, with each property wrapping one private
 * field. Every DataMember property is written and read by the data contract serializer under its
 * property name. Amounts, status and approval data are stored exactly as assigned: nothing here
 * derives total_amt from detail lines or checks that the dates are in order. A default instance
 * has null strings, a zero total_amt, a false approve_flag and DateTime.MinValue in each date.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
	[DataContract()]
	public struct W82InOrderMaster
	{
		private string sheet_no_;

		/// <summary>
		/// 调入单号(W87WO.SheetNo)
		/// </summary>
		[DataMember]
		public string sheet_no
		{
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

		/// <summary>
		/// DateTime fields keep whatever Kind the caller supplies, and the serializer writes local,
		/// UTC and unspecified values differently, so mixing them changes the output.
		/// </summary>
		private DateTime work_date_;

		/// <summary>
		/// 订货日期(W87WO.WorkDate)
		/// </summary>
		[DataMember]
		public DateTime work_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.work_date_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.work_date_ = value;
			}
		}

		private string sup_no_;

		/// <summary>
		/// 送货方(W87WO.SupNo)
		/// </summary>
		[DataMember]
		public string sup_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sup_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.sup_no_ = value;
			}
		}

		private string branch_no_;

		/// <summary>
		/// 收货方(W87WO.BranchNo)
		/// </summary>
		[DataMember]
		public string branch_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.branch_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.branch_no_ = value;
			}
		}

		private string order_man_;

		/// <summary>
		/// 订货人(W87WO.OrderMan)
		/// </summary>
		[DataMember]
		public string order_man
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.order_man_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.order_man_ = value;
			}
		}

		/// <summary>
		/// valid_date is not compared with work_date, so an arrival date earlier than the order
		/// date is accepted and stored.
		/// </summary>
		private DateTime valid_date_;

		/// <summary>
		/// 到货日期(W87WO.ValidDate)
		/// </summary>
		[DataMember]
		public DateTime valid_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.valid_date_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.valid_date_ = value;
			}
		}

		private string oper_id_;

		/// <summary>
		/// 操作员(W87WO.OperId)
		/// </summary>
		[DataMember]
		public string oper_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.oper_id_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.oper_id_ = value;
			}
		}

		private DateTime oper_date_;

		/// <summary>
		/// 操作日期(W87WO.OperDate)
		/// </summary>
		[DataMember]
		public DateTime oper_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.oper_date_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.oper_date_ = value;
			}
		}

		/// <summary>
		/// total_amt is assigned, not summed: two detail lines with sub_amt 10 and 5 do not make it
		/// 15 unless a caller sets it to 15.
		/// </summary>
		private decimal total_amt_;

		/// <summary>
		/// (W87WO.TotalAmt)
		/// </summary>
		[DataMember]
		public decimal total_amt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.total_amt_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.total_amt_ = value;
			}
		}

		/// <summary>
		/// The status code is kept as a string with no check against the listed codes, so any text,
		/// including null, is stored and serialized.
		/// </summary>
		private string order_status_;

		/// <summary>
		/// (=0:订单 1:退货单 =3:已拆单)(W87WO.OrderStatus)
		/// </summary>
		[DataMember]
		public string order_status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.order_status_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.order_status_ = value;
			}
		}

		private string sale_type_;

		/// <summary>
		/// 订货类型(W87WO.SaleType)
		/// </summary>
		[DataMember]
		public string sale_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sale_type_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.sale_type_ = value;
			}
		}

		private string approve_id_;

		/// <summary>
		/// 审核人(W87WO.ApproveId)
		/// </summary>
		[DataMember]
		public string approve_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.approve_id_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.approve_id_ = value;
			}
		}

		/// <summary>
		/// approve_flag defaults to false and is not linked to approve_id, so setting one leaves
		/// the other unchanged.
		/// </summary>
		private bool approve_flag_;

		/// <summary>
		/// 审核标识(W87WO.ApproveFlag)
		/// </summary>
		[DataMember]
		public bool approve_flag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.approve_flag_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.approve_flag_ = value;
			}
		}

		/// <summary>
		/// This property is named Memo, not memo, and because DataMember gives no Name, the
		/// serialized member name follows that casing; renaming the property changes the wire
		/// format.
		/// </summary>
		private string memo_;

		/// <summary>
		/// 备注(W87WO.Memo)
		/// </summary>
		[DataMember]
		public string Memo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.memo_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.memo_ = value;
			}
		}

		/// <summary>
		/// Other1 is capitalized like Memo, so it serializes as Other1, while the detail struct's
		/// property serializes as other1.
		/// </summary>
		private string other1_;

		/// <summary>
		/// 其它1(W87WO.Other1)
		/// </summary>
		[DataMember]
		public string Other1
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

		private string voucher_no_;

		/// <summary>
		/// (W87WO.VoucherNo)
		/// </summary>
		[DataMember]
		public string voucher_no
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.voucher_no_;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.voucher_no_ = value;
			}
		}
	}

}
