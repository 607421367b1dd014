using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
	/// <summary>
	/// Header record of a sales-return order. A value-type struct, so assigning or passing it
	/// copies every field. A default instance holds null strings, zero total_amt, false
	/// approve_flag and DateTime.MinValue dates. Under DataContractSerializer every [DataMember] is
	/// emitted with its C# name, and a missing member deserializes to that default.
	/// </summary>
	[DataContract]
	public struct W82ReturnOrderMaster
	{
		/// <summary>
		/// 退貨單單號
		/// </summary>
		[DataMember]
		public string sheet_no { get; set; }

		/// <summary>
		/// POS 退貨單號
		/// </summary>
		[DataMember]
		public string db_no { get; set; }

		/// <summary>
		/// 銷貨日期
		/// </summary>
		[DataMember]
		public DateTime work_date { get; set; }

		/// <summary>
		/// POS 交易號
		/// </summary>
		[DataMember]
		public string trans_no { get; set; }

		/// <summary>
		/// 銷貨店別代號
		/// </summary>
		[DataMember]
		public string branch_no { get; set; }

		/// <summary>
		/// POS 機號
		/// </summary>
		[DataMember]
		public string voucher_no { get; set; }

		/// <summary>
		/// 客戶代號
		/// </summary>
		[DataMember]
		public string supcust_no { get; set; }

		/// <summary>
		/// 總金額
		/// </summary>
		[DataMember]
		public decimal total_amt { get; set; }

		/// <summary>
		/// 審核人員
		/// </summary>
		[DataMember]
		public string approve_id { get; set; }

		/// <summary>
		/// 審核否
		/// </summary>
		[DataMember]
		public bool approve_flag { get; set; }

		/// <summary>
		/// 建單日期
		/// </summary>
		[DataMember]
		public DateTime oper_date { get; set; }

		/// <summary>
		/// 建單人員
		/// </summary>
		[DataMember]
		public string oper_id { get; set; }

		/// <summary>
		/// 銷貨類別
		/// </summary>
		[DataMember]
		public string sale_type { get; set; }

		/// <summary>
		/// 其他1
		/// </summary>
		[DataMember]
		public string other1 { get; set; }

		/// <summary>
		/// 其他2
		/// </summary>
		[DataMember]
		public string other2 { get; set; }

		/// <summary>
		/// 其他3
		/// </summary>
		[DataMember]
		public string other3 { get; set; }

		/// <summary>
		/// 付款日期
		/// </summary>
		[DataMember]
		public DateTime pay_date { get; set; }
	}


    /// <summary>
    /// Line-item record of a return order, linked to its header only by sheet_no and ordered by
    /// line_no. Quantities and prices are decimal, so amounts keep exact base-10 values with no
    /// binary rounding. The prices are stored apart from tax, and is_tax flags whether tax is
    /// included, so whether sub_amt already carries tax depends on is_tax. valid_date is kept as a
    /// string rather than a DateTime, so its format is not checked here. As a struct, a copy held
    /// in a list must be written back after being changed.
    /// </summary>
    [DataContract]
	public struct W82ReturnOrderDetail
	{
		/// <summary>
		/// 銷貨單號
		/// </summary>
		[DataMember]
		public string sheet_no { get; set; }

		/// <summary>
		/// 項次
		/// </summary>
		[DataMember]
		public int line_no { get; set; }

		/// <summary>
		/// 商品代號
		/// </summary>
		[DataMember]
		public string item_no { get; set; }

		/// <summary>
		/// 銷貨單位
		/// </summary>
		[DataMember]
		public string unit_no { get; set; }

		/// <summary>
		/// 單位換算率
		/// </summary>
		[DataMember]
		public decimal unit_factor { get; set; }

		/// <summary>
		/// 銷貨數量
		/// </summary>
		[DataMember]
		public decimal in_qty { get; set; }

		/// <summary>
		/// 原起價(未稅)
		/// </summary>
		[DataMember]
		public decimal orgi_price { get; set; }

		/// <summary>
		/// 有效價(未稅)
		/// </summary>
		[DataMember]
		public decimal valid_price { get; set; }

		/// <summary>
		/// 折讓後小計(應收金額)
		/// </summary>
		[DataMember]
		public decimal sub_amt { get; set; }

		/// <summary>
		/// 稅額
		/// </summary>
		[DataMember]
		public decimal tax { get; set; }

        /// <summary>
        /// 含稅否
        /// </summary>
        [DataMember]
        public bool is_tax { get; set; }

        /// <summary>
        ///  原價有效期限
        /// </summary>
        [DataMember]
        public string valid_date { get; set; }

        /// <summary>
        /// 其它1
        /// </summary>
        [DataMember]
        public string other1 { get; set; }

        /// <summary>
        /// 其它2
        /// </summary>
        [DataMember]
        public string other2 { get; set; }

        /// <summary>
        /// 其它3
        /// </summary>
        [DataMember]
        public string other3 { get; set; }

        /// <summary>
        /// 現行售價
        /// </summary>
        [DataMember]
        public decimal current_salepx { get; set; }

        /// <summary>
        /// 現行進價
        /// </summary>
        [DataMember]
        public decimal current_inpx { get; set; }

       /// <summary>
       /// 摘要1
       /// </summary> 
        [DataMember]
        public string remark1 { get; set; }

        /// <summary>
        /// 摘要2
        /// </summary>
        [DataMember]
        public string remark2 { get; set; }

        /// <summary>
        /// 摘要3
        /// </summary>
        [DataMember]
        public string remark3 { get; set; }
    }
}
