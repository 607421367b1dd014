using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using Tiger.Utility;
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, so a new property without
    /// DataMember is silently dropped from the exchanged result. State and Message are the only two
    /// fields here.
    /// </summary>
    [DataContract]
    /// <summary>
    /// 无人门店商品绑定编码返回结果
    /// </summary>
    public class NoCashierStoreBindItemNoResultInfo
    {
        #region 属性
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public bool State { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        #endregion
    }
}
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The checkout result carries both TradeImage as raw bytes and TradeImageContent as a string.
    /// Both are DataMember fields, so both are sent and a client may receive either one. Items is a
    /// plain string, not a typed list, so its format is whatever the producer writes.
    /// </summary>
    [DataContract]
    /// <summary>
    /// 无人门店买单返回结果
    /// </summary>
    public class NoCashierStoreResultInfo
    {
        #region 属性
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public bool State { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// 商品信息
        /// </summary>
        [DataMember]
        public string Items { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember]
        public string FlowNo { get; set; }
        /// <summary>
        /// 交易号
        /// </summary>
        [DataMember]
        public string TradeNo { get; set; }
        /// <summary>
        /// 交易截图
        /// </summary>
        [DataMember]
        public byte[] TradeImage { get; set; }
        /// <summary>
        /// 交易截图内容
        /// </summary>
        [DataMember]
        public string TradeImageContent { get; set; }
        #endregion
    }
}
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Code is an int, so when the payment result is deserialized without a value it defaults to 0.
    /// State, not Code, is the field that distinguishes success from failure. CodeMessage is kept
    /// separate from Message.
    /// </summary>
    [DataContract]
    /// <summary>
    /// 无人门店支付返回结果
    /// </summary>
    public class NoCashierStorePayResultInfo
    {
        #region 属性
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public bool State { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// 错误编号
        /// </summary>
        [DataMember]
        public int Code { get; set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        [DataMember]
        public string CodeMessage { get; set; }
        #endregion
    }
}
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Guid here is a string property named Guid, not System.Guid. Inside this class the name
    /// shadows the type, so code in the class must write System.Guid to reach the type.
    /// </summary>
    [DataContract]
    /// <summary>
    /// 无人门店登出结果
    /// </summary>
    public class NoCashierStoreLoginOutResultInfo
    {
        #region 属性
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public bool State { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// 唯一编号
        /// </summary>
        [DataMember]
        public string Guid { get; set; }
        #endregion
    }
}
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// This class has no DataContract attribute, so the data contract serializer handles it as a
    /// plain type and includes every public read/write property. Amount is decimal, which keeps the
    /// exact currency value.
    /// </summary>
    public class NoCashierStorePayFlowInfo
    {
        #region 属性
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowNo { get; set; }
        /// <summary>
        /// 支付流水号
        /// </summary>
        public string PayFlowNo { get; set; }
        /// <summary>
        /// 交易号
        /// </summary>
        public string TradeNo { get; set; }
        /// <summary>
        /// 收银员编码
        /// </summary>
        public string CashierNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string PosID { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime PayDate { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWay { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 商品信息
        /// </summary>
        public string ItemInfo { get; set; }
        /// <summary>
        /// 买家
        /// </summary>
        public string Buyer { get; set; }
        #endregion
    }

}
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// When EndUserDate is unset it is DateTime.MinValue, not null, so any check on this value has
    /// to allow for that default.
    /// </summary>
    public class OnlineInfo
    {
        #region 属性
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNo { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndUserDate { get; set; }
        #endregion
    }
}
namespace Tiger.MiddleWare.Models
{
    public class ListSource
    {
        #region 属性
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 值（ID 与 Value 为同一值）
        /// </summary>
        public string ID { get { return Value; } set { Value = value; } }
        #endregion
    }

}
