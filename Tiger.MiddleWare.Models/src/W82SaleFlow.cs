/*
 * Holds one sale-flow line as a serializable value type, adding item_no, price and quantity fields
 * to a layout close to the pay-flow record. DataContractSerializer writes each DataMember property
 * under its own name, and copies made on assignment are independent.
 */
using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82SaleFlow
    {
        [DataMember]
        public decimal com_no { get; set; }
        /// <summary>
        /// flow_id is typed string here, while the pay-flow record types its flow_id as decimal, so
        /// pairing the two records needs a conversion.
        /// </summary>
        [DataMember]
        public string flow_id { get; set; }
        [DataMember]
        public string flow_no { get; set; }
        [DataMember]
        public string branch_no { get; set; }
        [DataMember]
        public string item_no { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        [DataMember]
        public decimal source_price { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [DataMember]
        public decimal sale_price { get; set; }
        [DataMember]
        public decimal sale_qty { get; set; }
        [DataMember]
        public decimal sale_amt { get; set; }
        [DataMember]
        public string sale_way { get; set; }
        [DataMember]
        public string oper_id { get; set; }
        [DataMember]
        public string sale_man { get; set; }
        [DataMember]
        public string counter_no { get; set; }
        [DataMember]
        public DateTime oper_date { get; set; }
        [DataMember]
        public string reason_no { get; set; }
        [DataMember]
        public string spec_flag { get; set; }
        [DataMember]
        public string item_remark { get; set; }
    }
}
