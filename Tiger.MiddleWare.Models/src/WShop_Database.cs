/*
 * Defines two value-type records used by the middleware models. W82CoBigBuySheetDetail carries one
 * detail row of a big-buy sheet, and every property is tagged with AttributeInfo for a column of
 * co_big_buy_sheet_detail plus DataMember for data-contract serialization. W82PublicVipInfo
 * carries member card and customer data and has DataMember tags only, with no column mapping. Both
 * are structs, so assigning or passing one copies all of its fields.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The type-level AttributeInfo names the table co_big_buy_sheet_detail, and each property's
    /// AttributeInfo names its column and default text and flags it for insert, select and update.
    /// Because this is a struct, a default instance has null strings, zero decimals and a false
    /// bool until properties are set.
    /// </summary>
    [AttributeInfo(ColumnsName = "co_big_buy_sheet_detail", DefaultValue = ""
        , IsInsert = true, IsSelect = true, IsUpdate = true)]
    [DataContract]
    public struct W82CoBigBuySheetDetail
    {
        /// <summary>
        /// 订单编号(Primary key)
        /// </summary>
        [AttributeInfo(ColumnsName = "sheet_no", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        [DataMember]
        public string sheet_no { get; set; }

        /// <summary>
        /// Item code for the row. Attribute order here differs from sheet_no, but attribute order
        /// has no effect in C#.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "item_no", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string item_no { get; set; }

        /// <summary>
        /// Unit code for the item, mapped to unit_no with an empty default text.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "unit_no", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string unit_no { get; set; }

        /// <summary>
        /// Bought quantity as a decimal. Its column default text is "0", which matches the struct's
        /// own zero when the property is never set.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "buy_qnty", DefaultValue = "0"
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal buy_qnty { get; set; }

        /// <summary>
        /// Actual price, held separately from sale_price and vip_price below, so a row can carry
        /// all three prices at once.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "real_price", DefaultValue = "0"
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal real_price { get; set; }

        /// <summary>
        /// 价格金额
        /// </summary>
        [AttributeInfo(ColumnsName = "sale_price", DefaultValue = "0"
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        [DataMember]
        public decimal sale_price { get; set; }

        /// <summary>
        /// 会员售价
        /// </summary>
        [AttributeInfo(ColumnsName = "vip_price", DefaultValue = "0"
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        [DataMember]
        public decimal vip_price { get; set; }


        /// <summary>
        /// 合计金额
        /// </summary>
        [AttributeInfo(ColumnsName = "sale_money", DefaultValue = "0"
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        [DataMember]
        public decimal sale_money { get; set; }

        /// <summary>
        /// Free text column other1, defaulting to empty text, included in inserts, selects and
        /// updates like every other column here.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "other1", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other1 { get; set; }

        /// <summary>
        /// Tax value stored as a decimal. It reads as 0 on a default struct until it is assigned.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "sale_tax", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal sale_tax { get; set; }

        /// <summary>
        /// Tax flag mapped to is_tax. It stays false unless set, so a default row reads as not
        /// taxed.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName = "is_tax", DefaultValue = ""
            , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public bool is_tax { get; set; }
    }

    /// <summary>
    /// Member record carried only through data-contract serialization, since no AttributeInfo ties
    /// it to a table. oper_date and vip_birthday are strings while vip_start_date and vip_end_date
    /// are DateTime, so an unset instance has DateTime.MinValue for the latter two.
    /// </summary>
    [DataContract]
    public struct W82PublicVipInfo
    {

        /// <summary>
        /// 卡片编号
        /// </summary>
        [DataMember]
        public string card_id { get; set; }

        /// <summary>
        /// 卡片类型
        /// </summary>
        [DataMember]
        public string type_id { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        [DataMember]
        public string vip_name { get; set; }

        /// <summary>
        /// 会员性别
        /// </summary>
        [DataMember]
        public string vip_sex { get; set; }

        /// <summary>
        /// 会员地区
        /// </summary>
        [DataMember]
        public string vipregion_no { get; set; }

        /// <summary>
        /// 会员地址
        /// </summary>
        [DataMember]
        public string vip_add { get; set; }

        /// <summary>
        /// 邮政编码
        /// </summary>
        [DataMember]
        public string vip_zip { get; set; }

        /// <summary>
        /// 会员电话(公司电话)
        /// </summary>
        [DataMember]
        public string vip_tel { get; set; }

        /// <summary>
        /// 电子信箱
        /// </summary>
        [DataMember]
        public string vip_email { get; set; }

        /// <summary>
        /// 贡献度
        /// </summary>
        [DataMember]
        public decimal vip_tax { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember]
        public decimal vip_cons_amt { get; set; }

        /// <summary>
        /// 调整积分
        /// </summary>
        [DataMember]
        public decimal vip_adjust_integral { get; set; }

        /// <summary>
        /// 累计积分
        /// </summary>
        [DataMember]
        public decimal vip_total_integral { get; set; }

        /// <summary>
        /// 消费次数
        /// </summary>
        [DataMember]
        public decimal vip_cons_count { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember]
        public string oper_id { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember]
        public string oper_date { get; set; }

        /// <summary>
        /// 会员开始时间
        /// </summary>
        [DataMember]
        public DateTime vip_start_date { get; set; }

        /// <summary>
        /// 会员结束时间
        /// </summary>
        [DataMember]
        public DateTime vip_end_date { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember]
        public string mobile_no { get; set; }

        /// <summary>
        /// 会员生日
        /// </summary>
        [DataMember]
        public string vip_birthday { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        [DataMember]
        public string vip_idno { get; set; }
    }
}
