/*
 * Carries one sale-flow row as a data contract, and each property is serialized under its own
 * property name.
 */
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82ShopsSaleflow
    {
        [DataMember]
        public int flow_id { get; set; }
        [DataMember]
        public string flow_no { get; set; }
        [DataMember]
        public string counter_no { get; set; }
        [DataMember]
        public string branch_no { get; set; }
        [DataMember]
        public string item_no { get; set; }
        /// <summary>
        /// This date is held as a string, so the serializer passes the text through without parsing
        /// it or checking its format.
        /// </summary>
        [DataMember]
        public string oper_date { get; set; }
        /// <summary>
        /// Prices, quantity and amount are decimal, which keeps base-ten values exact.
        /// </summary>
        [DataMember]
        public decimal source_price { get; set; }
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
    }
}
