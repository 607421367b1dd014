/*
 * Holds one detail row as a plain property bag with no logic; other code sets and reads the
 * values, and nothing here checks fields or derives one from another.
 */
using System;

namespace ObmeNia.Service.Models
{
    public class WhInOutDetail
    {
        public long flow_id { get; set; }

        public string sheet_no { get; set; }

        public string item_no { get; set; }

        public string item_name { get; set; }

        public string item_subno { get; set; }

        public string unit_name { get; set; }

        public decimal in_qty { get; set; }

        public string pack_qty { get; set; }

        public decimal in_price { get; set; }

        public decimal wa_price { get; set; }

        public decimal wa_in_price { get; set; }

        public decimal sub_amt { get; set; }

        /// <summary>
        /// Nullable, unlike the other decimals, so a missing value stays null rather than reading
        /// as zero; sale_3day_qty works the same way.
        /// </summary>
        public Nullable<decimal> stock_qty { get; set; }

        public Nullable<decimal> sale_3day_qty { get; set; }

        public string checkup { get; set; }

        /// <summary>
        /// These three weights are strings, so any arithmetic on them needs parsing first; this
        /// class does no conversion.
        /// </summary>
        public string gross_weight { get; set; }

        public string car_weight { get; set; }

        public string total_weight { get; set; }

        public string remark3 { get; set; }
    }
}
