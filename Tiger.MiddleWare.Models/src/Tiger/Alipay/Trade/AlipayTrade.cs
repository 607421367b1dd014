using System;
using System.Runtime.Serialization;

namespace Tiger.Alipay.Trade
{
	#region 结构
	/// <summary>
	/// 通道支付请求结构
	/// </summary>
	public struct W82TradePayInitializeStruct
	{
		/// <summary>
		/// 合作者
		/// </summary>
		public string Partner;
		/// <summary>
		/// 密钥
		/// </summary>
		public string Key;
		/// <summary>
		/// 卖家邮箱
		/// </summary>
		public string EmailAddress;

		/// <summary>
		/// 支付URL
		/// </summary>
		public string OrderAddress;
		/// <summary>
		/// 查询URL
		/// </summary>
		public string QueryAddress;
		/// <summary>
		/// 撤销URL
		/// </summary>
		public string CancelAddress;
		/// <summary>
		/// 关闭URL
		/// </summary>
		public string CloseAddress;
		/// <summary>
		/// 订单URL
		/// </summary>
		public string PreOrderAddress;
		/// <summary>
		/// 备用URL
		/// </summary>
		public string PayBackUpAddress;
		/// <summary>
		/// 支付接口自定义的超时时间
		/// </summary>
		public int PayTimeOut;
	}
	#endregion
	#region 枚举
	/// <summary>
	/// 订单结果
	/// </summary>
	public enum W82OrderResultState
	{
		/// <summary>
		/// 异常
		/// </summary>
		Exception = -1,
		/// <summary>
		/// 异常，客户端连接不了服务器
		/// </summary>
		ExceptionSendFail = -2,
		/// <summary>
		/// 失败
		/// </summary>
		Fail = 0,
		/// <summary>
		/// 成功
		/// </summary>
		Success,
		/// <summary>
		/// 待处理
		/// </summary>
		Pending,
		/// <summary>
		/// 支付失败
		/// </summary>
		PayFail,
		/// <summary>
		/// 未知
		/// </summary>
		Unknow,
		/// <summary>
		///订单关闭
		/// </summary>
		Orderclose,
		/// <summary>
		/// 支付完成
		/// </summary>
		PayFinished,
		/// <summary>
		/// 接口暂不开放
		/// </summary>
		InterfaceNotOpen = 99,
		// The names the UMPay helpers use: paid, still paying or waiting, not paid.
		Paid = Success,
		OrderSuccess = Success,
		Paying = Pending,
		OrderWaited = Pending,
		NotPaid = PayFail
	}
	/// <summary>
	/// 订单结果
	/// </summary>
	[DataContract]
	public struct W82OrderResult
	{
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
		/// <summary>
		/// 付款人账号
		/// </summary>
		[DataMember]
		public string BuyerLogonID;
		/// <summary>
		/// 预留给支付宝交易幂等控制使用的安全参数
		/// </summary>
		[DataMember]
		public string ExtendParams;
	}
	/// <summary>
	/// 查询结果
	/// </summary>
	[DataContract]
	public struct W82QueryResult
	{
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
		/// <summary>
		/// 付款人账号
		/// </summary>
		[DataMember]
		public string BuyerLogonID;
		/// <summary>
		/// 预留给支付宝交易幂等控制使用的安全参数
		/// </summary>
		[DataMember]
		public string ExtendParams;
	}
	/// <summary>
	/// 退货结果
	/// </summary>
	[DataContract]
	public struct W82RefundResult
	{
		/// <summary>
		/// 退款失败 (the Fail order state)
		/// </summary>
		public const int ST_ERROR = (int)W82OrderResultState.Fail;
		/// <summary>
		/// 退款成功
		/// </summary>
		public const int ST_SUCCESS = (int)W82OrderResultState.Success;
		/// <summary>
		/// 退款未完成、结果未知 (the state the other refunds give an unlisted reply code)
		/// </summary>
		public const int ST_CANCEL = (int)W82OrderResultState.Unknow;
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
		/// <summary>
		/// 付款人账号
		/// </summary>
		[DataMember]
		public string BuyerLogonID;
		/// <summary>
		/// 预留给支付宝交易幂等控制使用的安全参数
		/// </summary>
		[DataMember]
		public string ExtendParams;
	}
	/// <summary>
	/// 关闭结果
	/// </summary>
	[DataContract]
	public struct W82CloseResult
	{
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
	}
	/// <summary>
	/// 撤销结果
	/// </summary>
	[DataContract]
	public struct W82CancelResult
	{
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
	}
	/// <summary>
	/// 条码付款(同步)结果
	/// </summary>
	public enum W82PartialOrderResultState
	{
		/// <summary>
		/// 异常
		/// </summary>
		Exception = -1,
		/// <summary>
		/// 异常
		/// </summary>
		ExceptionSendFail = -2,
		/// <summary>
		/// 失败
		/// </summary>
		Fail = 0,
		/// <summary>
		/// 成功
		/// </summary>
		Success,
		/// <summary>
		/// 接口暂不开放
		/// </summary>
		InterfaceNotOpen = 99
	}
	/// <summary>
	/// 条码付款(同步)结果
	/// </summary>
	[DataContract]
	public struct W82PartialOrderResult
	{
		/// <summary>
		/// 状态值
		/// </summary>
		[DataMember]
		public int State;
		/// <summary>
		/// 代码
		/// </summary>
		[DataMember]
		public string Code;
		/// <summary>
		/// 消息
		/// </summary>
		[DataMember]
		public string Desc;
		/// <summary>
		/// 商品二维码
		/// </summary>
		[DataMember]
		public string Qrcode;
		/// <summary>
		/// 商品图片Url
		/// </summary>
		[DataMember]
		public string PictureURL;
		/// <summary>
		/// 图片流
		/// </summary>
		[DataMember]
		public byte[] PictureStream;
		/// <summary>
		/// 支付宝交易号
		/// </summary>
		[DataMember]
		public string TradeNO;
	}
	/// <summary>
	/// 付款方式
	/// </summary>
	public enum W82PayTypeEnum
	{
		/// <summary>
		/// 条码
		/// </summary>
		Barcode = 0,
		/// <summary>
		/// Qrcode carries no explicit value, so it takes 1 from following Barcode = 0. Soundware is
		/// then 2 and Fingerprint 3. Inserting a member before any of these shifts every later
		/// number, so the new order must match what the stored or transmitted values mean.
		/// </summary>
		Qrcode,
		/// <summary>
		/// 声波
		/// </summary>
		Soundware,
		/// <summary>
		/// 指纹
		/// </summary>
		Fingerprint
	}
	#endregion
}
