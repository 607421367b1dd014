/*
 * A plain record of one sale detail line with no logic, so nothing links sale_amt to sale_price or
 * sale_qty.
 */
using System;
using System.Web;

namespace ObmeNia.Service.Models
{
    public class PosBatchSaleDetail
    {
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string unit_no { get; set; }
        public string unit_name { get; set; }
        public decimal sale_price { get; set; }
        /// <summary>
        /// Only real_price is nullable, so an unset value stays null instead of defaulting to zero
        /// like sale_price.
        /// </summary>
        public Nullable<decimal> real_price { get; set; }
        public decimal sale_qty { get; set; }
        public decimal sale_amt { get; set; }
        public string remark { get; set; }
    }
}
