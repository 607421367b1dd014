using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
	/// <summary>
	/// 门店储值卡支付流水 
	/// </summary>
	[DataContract]
	public struct W82VipCardPayFlow
	{
		/// <summary>
		/// 门店编号 
		/// </summary>
		[DataMember]
		public string BranchNo { get; set; }
		/// <summary>
		/// 扣款日期 
		/// </summary>
		[DataMember]
		public DateTime PayDate { get; set; }
		/// <summary>
		/// 储值卡编号 
		/// </summary>
		[DataMember]
		public string VipNo { get; set; }
		/// <summary>
		/// 营销系统流水号 
		/// </summary>
		[DataMember]
		public string FlowNO { get; set; }
		/// <summary>
		/// 疗程扣款金额 
		/// </summary>
		[DataMember]
		public decimal SaleAmount { get; set; }
	}

	/// <summary>
	/// 门店储值卡销售单头结构，结构体对应门店储值卡销售单头表[W82_SaveCardSaleFlow]，用于批量复制传入的数据进入门店储值卡销售单头表中
	/// </summary>
	[DataContract]
	public struct W82SaveCardSaleFlow
	{
		/// <summary>
		/// 门店编号 
		/// </summary>
		[DataMember]
		public string BranchNo { get; set; }
		/// <summary>
		/// 销售日期 
		/// </summary>
		[DataMember]
		public DateTime SaleDate { get; set; }
		/// <summary>
		/// 储值卡编号 
		/// </summary>
		[DataMember]
		public string CardID { get; set; }
		/// <summary>
		/// 储值卡扣款金额 
		/// </summary>
		[DataMember]
		public decimal SaleAmount { get; set; }
		/// <summary>
		/// 销售流水号 
		/// </summary>
		[DataMember]
		public string FlowNo { get; set; }
		/// <summary>
		/// 类型 
		/// </summary>
		[DataMember]
		public string Type { get; set; }
	}

	/// <summary>
	/// 门店储值卡销售单头结构，结构体对应门店储值卡销售单头表[W82_SaveCardSaleFlow]，用于批量复制传入的数据进入门店储值卡销售单头表中
	/// </summary>
	[DataContract]
	public struct W82NewSaveCardSaleFlow
	{
		/// <summary>
		/// 储值卡编号 
		/// </summary>
		[DataMember]
		public string card_id { get; set; }
		/// <summary>
		/// 储值卡卡名称 
		/// </summary>
		[DataMember]
		public string card_name { get; set; }
		/// <summary>
		/// 门店编号 
		/// </summary>
		[DataMember]
		public string branch_no { get; set; }
		/// <summary>
		/// 经营日期 
		/// </summary>
		[DataMember]
		public string oper_date { get; set; }
		/// <summary>
		/// 流水编号 
		/// </summary>
		[DataMember]
		public string flow_no { get; set; }
		/// <summary>
		/// 操作员 
		/// </summary>
		[DataMember]
		public string oper_id { get; set; }
		/// <summary>
		/// 消费金额 
		/// </summary>
		[DataMember]
		public decimal pay_amt { get; set; }
		/// <summary>
		/// 卡原余额 
		/// </summary>
		[DataMember]
		public decimal old_card_amt { get; set; }
		/// <summary>
		/// 卡新余额 
		/// </summary>
		[DataMember]
		public decimal new_card_amt { get; set; }

	}

	/// <summary>
	/// 门店储值卡更新卡余额接口 请求结构体
	/// </summary>
	[DataContract]
	public struct W82SaveCardAddMoneyFlow
	{
		/// <summary>
		/// 储值卡编号 
		/// </summary>
		[DataMember]
		public string card_id { get; set; }
		/// <summary>
		/// 储值卡卡名称 
		/// </summary>
		[DataMember]
		public string card_name { get; set; }
		/// <summary>
		/// 门店编号 
		/// </summary>
		[DataMember]
		public string branch_no { get; set; }

		/// <summary>
		/// 门店名称 
		/// </summary>
		[DataMember]
		public string branch_name { get; set; }

		/// <summary>
		/// 充值金额 
		/// </summary>
		[DataMember]
		public decimal topUp_money { get; set; }
		/// <summary>
		/// 经营日期 
		/// </summary>
		[DataMember]
		public string oper_date { get; set; }
		/// <summary>
		/// 操作员 
		/// </summary>
		[DataMember]
		public string oper_id { get; set; }
		/// <summary>
		/// 卡原余额 
		/// </summary>
		[DataMember]
		public decimal old_card_amt { get; set; }
		/// <summary>
		/// 卡新余额 
		/// </summary>
		[DataMember]
		public decimal new_card_amt { get; set; }
	}

	/// <summary>
	/// 门店物品销售单 
	/// </summary>
	[DataContract]
	public struct W82ItemSaleFlow
	{
		/// <summary>
		/// 销售流水号 
		/// </summary>
		[DataMember]
		public string FlowNo { get; set; }
		/// <summary>
		/// 物料编号 
		/// </summary>
		[DataMember]
		public string ItemNo { get; set; }
		/// <summary>
		/// 销售数量 
		/// </summary>
		[DataMember]
		public decimal SaleQty { get; set; }
		/// <summary>
		/// 销售单价 
		/// </summary>
		[DataMember]
		public decimal SalePrice { get; set; }
		/// <summary>
		/// 销售金额 
		/// </summary>
		[DataMember]
		public decimal SaleAmount { get; set; }
	}



	/// <summary>
	/// 门店物品档案 
	/// </summary>
	[DataContract]
	public struct W82BranchStock
	{
		/// <summary>
		/// 物料编号 
		/// </summary>
		[DataMember]
		public string item_no { get; set; }
		/// <summary>
		/// 门店编号 
		/// </summary>
		[DataMember]
		public string branch_no { get; set; }
		/// <summary>
		/// 门店库存 
		/// </summary>
		[DataMember]
		public decimal stock_qty { get; set; }
		/// <summary>
		/// 物品成本价 
		/// </summary>
		[DataMember]
		public decimal cost_price { get; set; }
	}
}
