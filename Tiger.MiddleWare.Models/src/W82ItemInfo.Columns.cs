using System;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The item columns the inventory item reader (ItemInOutHelper.GetItemInfo) and the front
    /// platform upload (ElementaryHelper) read and write by name; not part of the wire contract.
    /// </summary>
    public partial class W82ItemInfo
    {
        public string barcode_key { get; set; }

        public string child_codes { get; set; }

        public string code_type { get; set; }

        public string color_no { get; set; }

        public string create_name { get; set; }

        public string dlevel { get; set; }

        public bool enable_barcode { get; set; }

        public bool enable_container { get; set; }

        public bool enable_lotno { get; set; }

        public bool enable_marking { get; set; }

        public bool enable_ofimage { get; set; }

        public bool enable_salt { get; set; }

        public string group_code { get; set; }

        public double in_weight { get; set; }

        public string item_code { get; set; }

        public string mk_input { get; set; }

        public string model_no { get; set; }

        public DateTime? modify_date { get; set; }

        public string modify_id { get; set; }

        public string modify_name { get; set; }

        public string name { get; set; }

        public string ofimage_file { get; set; }

        public string oper_name { get; set; }

        public DateTime? order_date { get; set; }

        public string origin_codes { get; set; }

        public string r_item_code1 { get; set; }

        public string r_item_code2 { get; set; }

        public string r_item_code3 { get; set; }

        public string r_item_code4 { get; set; }

        public string remark { get; set; }

        public string s_week { get; set; }

        public string size_no { get; set; }

        public string weighing_method { get; set; }
    }
}
