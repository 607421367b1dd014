/*
 * Holds one pay-flow record as a serializable value type. The DataContract and DataMember
 * attributes let DataContractSerializer read and write every property, each under its own property
 * name because no Name is given. Being a struct, the record is copied on assignment, so changing a
 * copy's property leaves the original untouched.
 */
using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82PayFlow
    {
        [DataMember]
        public decimal com_no { get; set; }
        [DataMember]
        public decimal flow_id { get; set; }
        [DataMember]
        public string flow_no { get; set; }
        [DataMember]
        public decimal sale_amt { get; set; }
        [DataMember]
        public string branch_no { get; set; }
        [DataMember]
        public string pay_way { get; set; }
        [DataMember]
        public string sale_way { get; set; }
        [DataMember]
        public string card_no { get; set; }
        [DataMember]
        public string vip_no { get; set; }
        [DataMember]
        public string coin_no { get; set; }
        [DataMember]
        public decimal coin_rate { get; set; }
        [DataMember]
        public decimal pay_amt { get; set; }
        /// <summary>
        /// In a record built with default, oper_date is DateTime.MinValue, each string is null and
        /// each decimal is 0, because no constructor sets them.
        /// </summary>
        [DataMember]
        public DateTime oper_date { get; set; }
        [DataMember]
        public string oper_id { get; set; }
        [DataMember]
        public string counter_no { get; set; }
        [DataMember]
        public string sale_man { get; set; }
        [DataMember]
        public string memo { get; set; }
        [DataMember]
        public string voucher_no { get; set; }
        [DataMember]
        public string other1 { get; set; }
        [DataMember]
        public string other2 { get; set; }
        [DataMember]
        public string other3 { get; set; }
        [DataMember]
        public decimal integral { get; set; }
    }
}
