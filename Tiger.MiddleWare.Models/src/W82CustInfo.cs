/*
 * Describes one customer record as a serializable value type with nineteen properties, each tagged
 * with a column name that matches the property's own name, while the type itself is tagged with
 * ba_cust_info. The DataContract and DataMember markings let the WCF DataContractSerializer write
 * and read all nineteen properties, since that serializer skips members left unmarked. Fifteen
 * properties are strings, oper_date among them, while payment_mode and payment_term are int and
 * payment_day and credit_amt are decimal. Code that reads or fills these values must therefore
 * parse or format oper_date itself rather than rely on a date type.
 */
using Tiger.Data;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// As a struct, a W82CustInfo is copied on every assignment and whenever it is passed by value,
    /// so setting a property on a copy leaves the original unchanged. A property of an element read
    /// through a List indexer cannot be assigned in place; the element must be read out, changed
    /// and stored back. default(W82CustInfo) holds null in every string and zero in every int and
    /// decimal property. Every AttributeInfo here, on the type and on each property, gives
    /// DefaultValue as an empty string, the four numeric properties included, and sets IsInsert,
    /// IsSelect and IsUpdate to true, so no property has any of those three flags set to false.
    /// </summary>
    [DataContractAttribute]
    [AttributeInfo(ColumnsName = "ba_cust_info", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
    public struct W82CustInfo
    {
        /// <summary>
        /// 客戶編號
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_no",
       DefaultValue = "",
       IsInsert = true,
       IsSelect = true,
       IsUpdate = true)]
        public string cust_no { get; set; }

        /// <summary>
        /// 客戶簡稱
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "pym",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string pym { get; set; }

        /// <summary>
        /// 客戶名稱
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_name",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_name { get; set; }

        /// <summary>
        /// 地區別
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "region_no",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string region_no { get; set; }

        /// <summary>
        /// 聯絡人/英文全名
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_linkman",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_linkman { get; set; }

        /// <summary>
        /// 地址/英文
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_address",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_address { get; set; }

        /// <summary>
        /// 郵遞區號
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_zip",
        DefaultValue = "",
        IsInsert = true,
        IsSelect = true,
        IsUpdate = true)]
        public string cust_zip { get; set; }

        /// <summary>
        /// 電子郵件
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_email",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_email { get; set; }

        /// <summary>
        /// 電話
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_tel",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_tel { get; set; }

        /// <summary>
        /// 傳真
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_fax",
        DefaultValue = "",
        IsInsert = true,
        IsSelect = true,
        IsUpdate = true)]
        public string cust_fax { get; set; }

        /// <summary>
        /// 客戶退款銀行/英文
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_account_bank",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_account_bank { get; set; }

        /// <summary>
        /// 客戶退款銀行帳號/英文
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "cust_account_no",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string cust_account_no { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "payment_mode",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public int payment_mode { get; set; }

        /// <summary>
        /// 付款限期
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "payment_term",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public int payment_term { get; set; }

        /// <summary>
        /// 付款天數
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "payment_day",
        DefaultValue = "",
        IsInsert = true,
        IsSelect = true,
        IsUpdate = true)]
        public decimal payment_day { get; set; }

        /// <summary>
        /// 信用額度
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "credit_amt",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public decimal credit_amt { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "oper_id",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string oper_id { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "oper_date",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string oper_date { get; set; }


        /// <summary>
        /// 聯絡人行動電話
        /// </summary>
        [DataMemberAttribute()]
        [AttributeInfo(ColumnsName = "mobile_no",
         DefaultValue = "",
         IsInsert = true,
         IsSelect = true,
         IsUpdate = true)]
        public string mobile_no { get; set; }

    }
}
