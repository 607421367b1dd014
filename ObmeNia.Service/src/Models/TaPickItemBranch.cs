using System;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 出貨撿貨據貨分店
    /// </summary>
    public class TaPickItemBranch
    {
        /// <summary>
        /// 撿貨單流水號
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 撿貨單號碼
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 商品代號
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 商品名稱
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 據貨分店代號
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 據貨分店名稱
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 計劃量
        /// </summary>
        public decimal plan_qty { get; set; }
        /// <summary>
        /// 撿貨數量
        /// </summary>
        public string pick_qty { get; set; }
        /// <summary>
        /// 撿貨包裝
        /// </summary>
        public string pick_pack { get; set; }
        /// <summary>
        /// 查核出庫數量
        /// </summary>
        public string check_out { get; set; }
        /// <summary>
        /// 已裝車量
        /// </summary>
        public string load_qty { get; set; }
        /// <summary>
        /// 已裝車包裝
        /// </summary>
        public string load_pack { get; set; }

        /// <summary>
        /// Derived from pick_qty rather than stored, so it always reflects the current picked
        /// quantity and has no setter to deserialize into.
        /// </summary>
        public string second_pack
        {
            get
            {
                // Yes only when pick_qty parses to a value above zero; null or empty gives N
                // without parsing. Convert.ToDecimal uses the current culture, so "1,5" and "1.5"
                // read differently per locale, and a non-numeric string throws FormatException
                // from the getter.
                if (!string.IsNullOrEmpty(pick_qty) && Convert.ToDecimal(pick_qty) > 0)
                {
                    return "Y";
                }
                return "N";
            }
        }

        public string already_load
        {
            get
            {
                // Same rule as second_pack, applied to load_qty: "0" or empty reports N.
                if (!string.IsNullOrEmpty(load_qty) && Convert.ToDecimal(load_qty) > 0)
                {
                    return "Y";
                }
                return "N";
            }
        }
    }
}
