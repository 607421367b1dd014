/*
 * Holds one line of a purchase order with no logic: item and unit, purchase price, ordered and
 * received quantities, and stock and sales figures.
 */
using System;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 采购订单单据列表
    /// </summary>
    public class PoOrderDetail
    {
        public Int64 flow_id { get; set; }
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public string unit_no { get; set; }
        public string unit_name { get; set; }
        public decimal in_price { get; set; }
        public string in_price_type { get; set; }
        public decimal order_qty { get; set; }
        public string pack_qty { get; set; }
        /// <summary>
        /// These five may be null, unlike in_price and order_qty, which read zero when unset.
        /// </summary>
        public decimal? sub_amt { get; set; }
        public decimal? real_qty { get; set; }
        public decimal? wait_in_qty { get; set; }
        public decimal? stock_qty { get; set; }
        public decimal? sale_3day_qty { get; set; }
        public string is_end { get; set; }
    }
}
