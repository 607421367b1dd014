using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// W82_TY_UNITINFO 对应实体类
    /// </summary>
    [DataContract]
    public struct W82TYUnitInfo   
    {
        /// <summary>
        /// Unit number. The property name is also its serialized name, so keep it unchanged to stay
        /// compatible with callers. A default struct leaves this field null and oper_date at
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public string unit_no { get; set; }

        /// <summary>
        /// 款式名称
        /// </summary>
        [DataMember]
        public string unit_name { get; set; }

        /// <summary>
        /// 无效标志
        /// </summary>
        [DataMember]
        public bool display_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string memo { get; set; }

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
    }
}
