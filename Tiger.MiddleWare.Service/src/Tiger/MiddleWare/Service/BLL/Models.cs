/*
 * Defines the serializable result types for member authorization, member lookup and member payment
 * calls. The base class carries the shared status fields (state, code, msg), and each derived
 * result adds one data member whose type differs by call: a plain string for authorization, a
 * _calsatro_vip_info for lookup and a _calsatro_vip_pay_info for payment. Every property is marked
 * DataMember, so data contract serialization writes and reads all of them. The classes hold no
 * logic and no shared state.
 */
using System;

namespace Tiger.MiddleWare.Service.BLL
{

    #region 返回定义

    /// <summary>
    /// _168返回结果基类
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _168Result_base_info
    {
        /// <summary>
        /// 状态
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int state { set; get; }
        /// <summary>
        /// 错误代码
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string code { set; get; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string msg { set; get; }
    }
    /// <summary>
    /// _168会员授权返回结果
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _168Result_auth_info : _168Result_base_info
    {
        /// <summary>
        /// Unlike the other results, the payload here is typed as a plain string, so any structure
        /// inside it is left to the caller.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string data { set; get; }
    }
    /// <summary>
    /// _168获取会员信息返回结果
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _168Result_getvip_info : _168Result_base_info
    {
        /// <summary>
        /// Stays null when the incoming payload carries no data member, because members are not
        /// marked required; callers should check state and null before reading it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public _calsatro_vip_info data { set; get; }
    }
    /// <summary>
    /// _calsatro_会员信息
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _calsatro_vip_info
    {
        [System.Runtime.Serialization.DataMember]
        public string Account_No { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Account_Name { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Account_Title { set; get; }
        [System.Runtime.Serialization.DataMember]
        public decimal Current_Balance { set; get; }
        [System.Runtime.Serialization.DataMember]
        public decimal Ticket_Face { set; get; }
        [System.Runtime.Serialization.DataMember]
        public decimal Ticket_Cash { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Account_Mobile { set; get; }

        /// <summary>
        /// Kept as a string rather than DateTime, so no date parsing happens during deserialization
        /// and the text stays exactly as received.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Create_Date { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string State_Mark { set; get; }
    }
    /// <summary>
    /// _168会员支付返回结果
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _168Result_vippay_info : _168Result_base_info
    {
        /// <summary>
        /// Also left null when the payload has no data member, as with the lookup result.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public _calsatro_vip_pay_info data { set; get; }
    }
    /// <summary>
    /// _calsatro_会员支付信息
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class _calsatro_vip_pay_info
    {
        /// <summary>
        /// Decimal, like the amounts in _calsatro_vip_info.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Use_Face { set; get; }
        [System.Runtime.Serialization.DataMember]
        public decimal Use_Cash { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Voucher_No { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string External_No { set; get; }
    }
    #endregion


}
