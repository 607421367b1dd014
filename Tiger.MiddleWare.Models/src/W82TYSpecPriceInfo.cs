/*
 * Describes one special-price row for a branch and item as a data contract, with start and end
 * dates, old and special prices, and several quantity figures.
 */
using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82TYSpecPriceInfo
    {
        [DataMember]
        public string branch_no { get; set; }
        [DataMember]
        public string item_no { get; set; }
        [DataMember]
        public string special_type { get; set; }
        /// <summary>
        /// Unlike the sale-flow date, these are DateTime, so the serializer reads and writes them
        /// as date values.
        /// </summary>
        [DataMember]
        public DateTime start_date { get; set; }
        [DataMember]
        public DateTime end_date { get; set; }
        [DataMember]
        public decimal old_price { get; set; }
        [DataMember]
        public decimal spe_price { get; set; }
        [DataMember]
        public decimal sale_qty { get; set; }
        [DataMember]
        public decimal sold_qty { get; set; }
        /// <summary>
        /// Three generic string slots that are serialized as they are; nothing here gives them
        /// meaning.
        /// </summary>
        [DataMember]
        public string other1 { get; set; }
        [DataMember]
        public string other2 { get; set; }
        [DataMember]
        public string other3 { get; set; }
        [DataMember]
        public decimal total_spec_qty { get; set; }
        [DataMember]
        public decimal spec_need_integral { get; set; }
        /// <summary>
        /// This is stored as text, and this type enforces no format on it.
        /// </summary>
        [DataMember]
        public string spec_week_day { get; set; }
        [DataMember]
        public decimal num1 { get; set; }
        [DataMember]
        public decimal com_no { get; set; }
        [DataMember]
        public string spec_subject { get; set; }
    }
}
