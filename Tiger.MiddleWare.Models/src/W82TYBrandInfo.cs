using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// W82_TY_BRAND_INFO 对应实体类
    /// </summary>
    [DataContract]
    public struct W82TYBrandInfo   
    {
        /// <summary>
        /// Brand number. The property name is also its serialized name, so keep it unchanged to
        /// stay compatible with callers. A default struct leaves this field null and oper_date at
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public string brand_no { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        [DataMember]
        public string brand_name { get; set; }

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
    }
}
