/*
 * Models a goods request sheet as serializable data: each WhApplyItem holds one item's figures on
 * a sheet and an array of WhApplyBranch entries with per-branch figures for it.
 */
using System.Runtime.Serialization;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 要货申请单 - 主表
    /// </summary>
    public class WhApplyItem : BaseData
    {
        [DataMember]
        public string sheet_no { get; set; }
        [DataMember]
        public string approve_date { get; set; }
        [DataMember]
        public string item_no { get; set; }
        [DataMember]
        public string pym { get; set; }
        [DataMember]
        public string item_name { get; set; }
        [DataMember]
        public string approve_qty { get; set; }
        [DataMember]
        public string order_qty { get; set; }
        /// <summary>
        /// These two are decimals and lack DataMember, while the other quantities here are strings
        /// marked with it.
        /// </summary>
        public decimal wait_purch_qty { get; set; }
        public decimal already_purch_qty { get; set; }
        [DataMember]
        public string stock_qty { get; set; }
        /// <summary>
        /// Child entries repeat the sheet_no, approve_date and item_no of their parent; the array
        /// stays null until assigned.
        /// </summary>
        [DataMember]
        public WhApplyBranch[] ApplyBranch { get; set; }
        [DataMember]
        public string oper_date { get; set; }
    }

    /// <summary>
    /// 要货申请单 - 子表
    /// </summary>
    public class WhApplyBranch : BaseData
    {
        /// <summary>
        /// flow_id is a string here, while PoOrderDetail stores it as Int64.
        /// </summary>
        [DataMember]
        public string flow_id { get; set; }
        [DataMember]
        public string sheet_no { get; set; }
        [DataMember]
        public string approve_date { get; set; }
        [DataMember]
        public string item_no { get; set; }
        [DataMember]
        public string branch_no { get; set; }
        [DataMember]
        public string branch_name { get; set; }
        [DataMember]
        public string order_qty { get; set; }
        [DataMember]
        public string sale_3day_qty { get; set; }
        [DataMember]
        public string approve_qty { get; set; }
        [DataMember]
        public string branch_stock_qty { get; set; }
    }
}
