using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// W82_TY_CLASSINFO 对应实体类
    /// </summary>
    [DataContract]
    public struct W82TYClassInfo   
    {
        /// <summary>
        /// 级别编号
        /// </summary>
        [DataMember]
        public string class_no { get; set; }

        /// <summary>
        /// Level name. Every DataMember here has no explicit Name, so the property name is the wire
        /// name. Renaming any member of this struct breaks the contract with clients that still use
        /// the old name. Because W82TYClassInfo is a struct, a default instance has null strings,
        /// zero rates and counts, false flags and DateTime.MinValue for oper_date. A receiver
        /// cannot tell these defaults apart from values that were really sent as zero or false.
        /// </summary>
        [DataMember]
        public string class_name { get; set; }

        /// <summary>
        /// VIP加价率
        /// </summary>
        [DataMember]
        public decimal vip_pricerate { get; set; }

        /// <summary>
        /// VIP特价加价率
        /// </summary>
        [DataMember]
        public decimal vip_spec_pricerate { get; set; }

        /// <summary>
        /// VIP中间价加价率
        /// </summary>
        [DataMember]
        public decimal vip_centrate { get; set; }

        /// <summary>
        /// VIP特价中间价加价率
        /// </summary>
        [DataMember]
        public decimal vip_spec_centrate { get; set; }

        /// <summary>
        /// remark
        /// </summary>
        [DataMember]
        public string remark { get; set; }

        /// <summary>
        /// 展示标志
        /// </summary>
        [DataMember]
        public bool display_flag { get; set; }

        /// <summary>
        /// 操作工号
        /// </summary>
        [DataMember]
        public string oper_id { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        [DataMember]
        public DateTime oper_date { get; set; }

        /// <summary>
        /// 备用字段1
        /// </summary>
        [DataMember]
        public bool flag1 { get; set; }

        /// <summary>
        /// 备用字段2
        /// </summary>
        [DataMember]
        public bool flag2 { get; set; }

        /// <summary>
        /// 备用字段3
        /// </summary>
        [DataMember]
        public bool flag3 { get; set; }

        /// <summary>
        /// 是否刷新
        /// </summary>
        [DataMember]
        public bool fresh_flag { get; set; }

        /// <summary>
        /// 估价数量
        /// </summary>
        [DataMember]
        public int estimate_item_cnt { get; set; }

        /// <summary>
        /// 收购数量
        /// </summary>
        [DataMember]
        public int input_item_cnt { get; set; }

        /// <summary>
        /// 废品数量
        /// </summary>
        [DataMember]
        public int void_item_cnt { get; set; }

        /// <summary>
        /// 当季数量
        /// </summary>
        [DataMember]
        public int season_item_cnt { get; set; }
    }
}
