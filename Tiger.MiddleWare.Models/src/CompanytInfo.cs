namespace Tiger.MiddleWare.Models
{
	using System;
	/// <summary>公司 WebService 基础信息描述类.</summary>
	[Serializable]
	public class CompanytInfo
	{
		/// <summary>序列号.</summary>
		public string SerialNo { get; set; }

		/// <summary>注册码.</summary>
		public string RegNo { get; set; }

		/// <summary>注册序列号（用于设备数控制）.</summary>
		public int RegNums { get; set; }

		/// <summary>Web 8 注册码.</summary>
		public string W82RegNo { get; set; }

		/// <summary>Web 8 终端数控制.</summary>
		public int W82RegNums { get; set; }

		/// <summary>平板机序列号.</summary>
		public string PdjSerialNo { get; set; }

		/// <summary>平板机注册码.</summary>
		public string PdjRegNo { get; set; }

		/// <summary>公司信息 1.</summary>
		public string CustInfo1 { get; set; }

		/// <summary>公司信息 2.</summary>
		public string Custinfo2 { get; set; }

		/// <summary>已注册分店数.</summary>
		public int BranchNums { get; set; }

		/// <summary>已注册分店数（用于统计）.</summary>
		public int CMBranchNums { get; set; }

		/// <summary>一周内远程登录次数.</summary>
		public int HTLoginNumsIn7 { get; set; }

		/// <summary>一周内登录 POS 前台次数.</summary>
		public int PosLoginNumsIn7 { get; set; }

		/// <summary>互联网 IP.</summary>
		public string InternetIP { get; set; }

		/// <summary>远程 SQL 端口.</summary>
		public string SqlPort { get; set; }

		/// <summary>其它序列号.</summary>
		public OtherRegisterInfo[] OtherRegister { get; set; }
	}

	/// <summary>其它序列号信息 DTO.</summary>
	public class OtherRegisterInfo
	{
		/// <summary>序列号.</summary>
		public string SerialNo { get; set; }

		/// <summary>类别.</summary>
		public string RegType { get; set; }

		/// <summary>其它序列号.</summary>
		public string OtherSerialNo { get; set; }

		/// <summary>其它注册码.</summary>
		public string OtherRegNo { get; set; }
	}

	/// <summary>E 商信息.</summary>
	public class ESaleInfo
	{
		/// <summary>POS 网站的 URL.</summary>
		public string HXPosUrl { get; set; }

		/// <summary>接口服务的 URL.</summary>
		public string HXLogionUrl { get; set; }

		/// <summary>商铺 ID.</summary>
		public string ShopID { get; set; }

		/// <summary>授权码.</summary>
		public string ShopAuthCode { get; set; }
	}

	/// <summary>计算退货量 Model.</summary>
	[System.Runtime.Serialization.DataContract]
	public struct CalculatorReturnOrderInfo
	{
		/// <summary>执行状态.</summary>
		[System.Runtime.Serialization.DataMember]
		public bool State;

		/// <summary>执行信息.</summary>
		[System.Runtime.Serialization.DataMember]
		public string Message;

		/// <summary>零售单退货状态.</summary>
		[System.Runtime.Serialization.DataMember]
		public string result { get; set; }

		/// <summary>退货否决信息.</summary>
		[System.Runtime.Serialization.DataMember]
		public string description { get; set; }

		/// <summary>退还金额.</summary>
		[System.Runtime.Serialization.DataMember]
		public decimal returnmoney { get; set; }

		/// <summary>退还积分.</summary>
		[System.Runtime.Serialization.DataMember]
		public decimal addintegral { get; set; }

		/// <summary>扣除积分.</summary>
		[System.Runtime.Serialization.DataMember]
		public decimal deductintegral { get; set; }
	}

	/// <summary>Web8 登录用户信息.</summary>
	[System.Runtime.Serialization.DataContract]
	public struct W82ZYLoginUser
	{
		/// <summary>用户账号.</summary>
		[System.Runtime.Serialization.DataMember]
		public string ShopUser { get; set; }

		/// <summary>用户登录密码.</summary>
		[System.Runtime.Serialization.DataMember]
		public string ShopUserPassWord { get; set; }

		/// <summary>签名数据.</summary>
		[System.Runtime.Serialization.DataMember]
		public string Sessionclear { get; set; }

		/// <summary>随机密钥.</summary>
		[System.Runtime.Serialization.DataMember]
		public string Sessionsecreat { get; set; }

		/// <summary>执行状态.</summary>
		[System.Runtime.Serialization.DataMember]
		public bool State;

		/// <summary>执行信息.</summary>
		[System.Runtime.Serialization.DataMember]
		public string Message;
	}
}
