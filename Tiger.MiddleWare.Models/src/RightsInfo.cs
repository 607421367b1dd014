using System;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 授权信息
    /// </summary>
    public class RightsInfo
    {
        /// <summary>
        /// 是否使用高级储值
        /// </summary>
        public bool CoinPurses { get; set; }

        /// <summary>
        /// 是否使用抽奖券
        /// </summary>
        public bool Sweepstake { get; set; }

        /// <summary>
        /// 挂卡支付
        /// </summary>
        public bool SaveCardPay { get; set; }
       
        /// <summary>
        /// 短信提醒
        /// </summary>
        public bool SendSms { get; set; }

        /// <summary>
        /// 积分支付
        /// </summary>
        public bool IntegralPay { get; set; }

        /// <summary>
        /// 找乐易支付
        /// </summary>
        public bool ZYESale { get; set; }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        public bool Alipay { get; set; }

        /// <summary>
        /// 微信支付
        /// </summary>
        public bool WechatPay { get; set; }

        /// <summary>
        /// E购vip
        /// </summary>
        public bool LJEVip { get; set; }

        /// <summary>
        /// 其它标签
        /// </summary>
        public bool Other { get; set; }

        /// <summary>
        /// 是否使用新微信服务商户
        /// </summary>
        public bool NewWechatPay { get; set; }
        /// <summary>
        /// 翼支付
        /// </summary>
        public bool BestPay { get; set; }
        /// <summary>
        /// 拿唤算支付
        /// </summary>
        public bool NaHuanSuan { get; set; }
        /// <summary>
        /// 联动支付
        /// </summary>
        public bool UMPay { get; set; }
        /// <summary>
        /// OK支付
        /// </summary>
        public bool OkPay { get; set; }
        /// <summary>
        /// 云闪付
        /// </summary>
        public bool YunPay { get; set; }

        /// <summary>
        /// 银行卡支付（不在权限串中，授权解析未设置时为 false）
        /// </summary>
        public bool BankCard { get; set; }

        /// <summary>
        /// 百度钱包（不在权限串中，授权解析未设置时为 false）
        /// </summary>
        public bool BaiduWallet { get; set; }

        /// <summary>
        /// 银联卡（不在权限串中，授权解析未设置时为 false）
        /// </summary>
        public bool UnionPay { get; set; }

        /// <summary>
        /// 权限串：16 位 0/1，顺序与授权串解析时相同（CoinPurses ... YunPay）。
        /// </summary>
        public override string ToString()
        {
            bool[] flags = { CoinPurses, Sweepstake, IntegralPay, SaveCardPay, SendSms, ZYESale, Alipay, WechatPay,
                LJEVip, Other, NewWechatPay, BestPay, NaHuanSuan, UMPay, OkPay, YunPay };
            char[] text = new char[flags.Length];
            for (int i = 0; i < flags.Length; i++)
            {
                text[i] = flags[i] ? '1' : '0';
            }
            return new string(text);
        }

        /// <summary>
        /// 有任一权限位时为真；空对象或全无权限时为假。
        /// </summary>
        public static implicit operator bool(RightsInfo rights)
        {
            return (object)rights != null && rights.ToString().IndexOf('1') >= 0;
        }

        /// <summary>
        /// 权限串与文字比较。
        /// </summary>
        public static bool operator ==(RightsInfo rights, string text)
        {
            return (object)rights == null ? text == null : rights.ToString() == text;
        }

        /// <summary>
        /// 权限串与文字比较。
        /// </summary>
        public static bool operator !=(RightsInfo rights, string text)
        {
            return !(rights == text);
        }

        /// <summary>
        /// 同一对象。
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        /// <summary>
        /// 对象哈希。
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Declares no members. The system type carried by OMCRegisterInfo is the separate SelfPosType
    /// type, not this class.
    /// </summary>
    public class SelfPos
    {
        
    }

    /// <summary>
    /// OMC授权信息返回对象
    /// </summary>
    public class OMCRegisterInfo
    {
        /// <summary>
        /// 系统类型码
        /// </summary>
        public SelfPosType SelfPosType { get; set; }

        /// <summary>
        /// 路数授权
        /// </summary>
        public int LicenseCount { get; set; }

        /// <summary>
        /// 映射类型[每个业主映射到该业主号对应的机器]
        /// </summary>
        public int MappingType { get; set; }

        /// <summary>
        /// 注册号（同 MappingType：Omc 1，Onlybutton 2，Omcplay 3，OnlybuttonPlay 4）
        /// </summary>
        public int RegisterID { get { return MappingType; } set { MappingType = value; } }
    }

    /// <summary>
    /// One sold item line. Qty is decimal, so fractional quantities fit. SourcePrice is the unit
    /// price and RealPrice the actual price. Nothing here computes a line total, ties the two
    /// prices together, or rejects zero, negative or null values, so callers must apply those
    /// rules. The properties have no JsonProperty attributes, so Newtonsoft.Json uses the C# names
    /// as they stand, unlike the lowercase names on FileDescription. Renaming a property therefore
    /// changes the serialized field name.
    /// </summary>
    public class ItemInfo
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品子编号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal SourcePrice { get; set; }

        /// <summary>
        /// 商品实价
        /// </summary>
        public decimal RealPrice { get; set; }

        /// <summary>
        /// 费用项目编码（自助缴费的明细）
        /// </summary>
        public string CostItemKindCode { get; set; }

        /// <summary>
        /// 费用项目名称
        /// </summary>
        public string CostItemKindName { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal RecTotalAmt { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Fee { get; set; }
    }

    /// <summary>
    /// 软件到期错误信息绑定对象
    /// </summary>
    public class SoftDelayInfo
    {
        /// <summary>
        /// 业主名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 小票打印抬头
        /// </summary>
        public string PosPrintTitle { get; set; }

        /// <summary>
        /// 授权路数
        /// </summary>
        public int LicenseCount { get; set; }

        /// <summary>
        /// 授权到期时间
        /// </summary>
        public DateTime LimitedDate { get; set; }

        /// <summary>
        /// 系统代码
        /// </summary>
        public string SystemSerialNo { get; set; }
    }

	/// <summary>
	/// 上传文件描述信息
	/// </summary>
	public class FileDescription
	{
		/// <summary>
		/// 文件分类
		/// </summary>
		[Newtonsoft.Json.JsonProperty("category")]
		public int Category { get; set; }

		/// <summary>
		/// 文件名称
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// 文件时间
		/// </summary>
		[Newtonsoft.Json.JsonProperty("time")]
		public long Time { get; set; }

		/// <summary>
		/// 秘钥
		/// </summary>
		[Newtonsoft.Json.JsonProperty("feature")]
		public string Feature { get; set; }
	}
}
