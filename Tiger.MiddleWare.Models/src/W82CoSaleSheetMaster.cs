/*
 * Describes one row of a sales sheet master record as a value type, with string, decimal and bool
 * properties. Each property carries DataMember for data contract serialization and an
 * AttributeInfo naming its column, a default value as a string, and select, update and insert
 * flags. The struct-level AttributeInfo gives the name "co_salesheet" with the same kind of flags.
 */
namespace Tiger.MiddleWare.Models
{
    using System.Data.Common;
    using System.Runtime.Serialization;
   
    using Newtonsoft.Json;

    /// <summary>
    /// With DataContract, only members marked DataMember take part in data contract serialization,
    /// and every property below is marked.
    /// </summary>
    [DataContract,AttributeInfo(ColumnsName = "co_salesheet", IsSelect =true,DefaultValue ="",IsUpdate =true,IsInsert=true)]
    public struct W82CoSaleSheetMaster
    {
        [DataMember, AttributeInfo(ColumnsName = "sheet_no", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string sheet_no { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "work_date", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string work_date { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "voucher_no", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string voucher_no { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "trans_date", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string trans_date { get; set; }
        /// <summary>
        /// branch_no, cust_no and remark are the only properties whose DefaultValue is null rather
        /// than a string.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "branch_no", IsSelect = true, DefaultValue = null, IsUpdate = true, IsInsert = true)]
        public string branch_no { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "cust_no", IsSelect = true, DefaultValue = null, IsUpdate = true, IsInsert = true)]
        public string cust_no { get; set; }
        /// <summary>
        /// pay_way declares "A" as its default, one of three non-empty defaults here along with
        /// discount and coin_no.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "pay_way", IsSelect = true, DefaultValue = "A", IsUpdate = true, IsInsert = true)]
        public string pay_way { get; set; }
        /// <summary>
        /// The default for this decimal is written as the string "1", so the DefaultValue type does
        /// not follow the property type.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "discount", IsSelect = true, DefaultValue = "1", IsUpdate = true, IsInsert = true)]
        public decimal discount { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "coin_no", IsSelect = true, DefaultValue = "RMB", IsUpdate = true, IsInsert = true)]
        public string coin_no { get; set; }
        /// <summary>
        /// The amount properties are decimal but declare an empty-string DefaultValue, unlike
        /// discount's "1".
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "real_amt", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public decimal real_amt { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "total_amt", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public decimal total_amt { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "paid_amt", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public decimal paid_amt { get; set; }
        /// <summary>
        /// Both flags here are bools whose DefaultValue is an empty string rather than a boolean
        /// literal.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "approve_flag", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public bool approve_flag { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "source_flag", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public bool source_flag { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "oper_id", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string oper_id { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "sale_man", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string sale_man { get; set; }
        /// <summary>
        /// approve_id is one of only two properties with IsInsert false. It keeps IsSelect and
        /// IsUpdate true.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "approve_id", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert =false)]
        public string approve_id { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "oper_date", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string oper_date { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "pay_date", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string pay_date { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "other1", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string other1 { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "other2", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string other2 { get; set; }
        [DataMember, AttributeInfo(ColumnsName = "other3", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert = true)]
        public string other3 { get; set; }
        
        /// <summary>
        /// driver_no is the other property with IsInsert false, while IsUpdate stays true.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "driver_no", IsSelect = true, DefaultValue = "", IsUpdate = true, IsInsert=false)]
        public string driver_no { get; set; }
        /// <summary>
        /// remark declares a null default, matching branch_no and cust_no.
        /// </summary>
        [DataMember, AttributeInfo(ColumnsName = "remark", IsSelect = true, DefaultValue = null, IsUpdate = true, IsInsert = true)]
        public string remark { get; set; }
    }
}
