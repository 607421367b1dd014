/*
 * Holds one line of a sale sheet as a mutable value type. Each column is a private field behind a
 * plain get/set property, with no logic or checks of its own. The type-level attribute names
 * co_salesheet_detail, which the cost_price subquery uses as its outer row. Each property's
 * attribute gives its column and its insert, select and update flags. All properties except
 * cost_price set all three flags to true, and cost_price is select-only. DataContract and
 * DataMember expose the same properties to serialization under their lowercase names.
 */
using System.Linq;
using System.Runtime.Serialization;


namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// As a struct, assigning or passing an instance copies every field, so changing a local copy
    /// leaves the original line as it was. A default instance holds null strings, zero numbers and
    /// is_tax false.
    /// </summary>
    [Data.AttributeInfo(ColumnsName = "co_salesheet_detail", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
    [DataContract]
    public struct W82CoSaleSheetDetail
    {
        /// <summary>
        /// The cost_price subquery compares sheet_no with wh_inout_flow.voucher_no, so its exact
        /// text decides which flow rows count.
        /// </summary>
        private string _sheet_no;
        [Data.AttributeInfo(ColumnsName = "sheet_no", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        [DataMember]
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private int _line_no;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "line_no", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public int line_no
        {
            get { return _line_no; }
            set { _line_no = value; }
        }
        /// <summary>
        /// item_no is the second match key in the cost_price subquery, so a flow row for another
        /// item on the same sheet is not used.
        /// </summary>
        private string _item_no;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "item_no", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _unit_no;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "unit_no", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// Apart from the struct's empty string, this is the only attribute with a non-null
        /// DefaultValue, "1". A struct built with new W82CoSaleSheetDetail() still holds 0 here
        /// until something assigns it.
        /// </summary>
        private decimal _unit_factor;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "unit_factor", DefaultValue = "1", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        private decimal _sale_price;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "sale_price", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        private decimal _real_price;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "real_price", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal real_price
        {
            get { return _real_price; }
            set { _real_price = value; }
        }
        /// <summary>
        /// The cost_price subquery compares sale_qty exactly with real_qty. For example, a flow row
        /// with real_qty 3 is not used for a line whose sale_qty is 2, even when the sheet and item
        /// match.
        /// </summary>
        private decimal _sale_qty;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "sale_qty", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal sale_qty
        {
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }
        /// <summary>
        /// Only the value assigned here is stored. Nothing in this struct computes sale_amt from
        /// sale_qty, sale_price or real_price, or sale_tax from is_tax.
        /// </summary>
        private decimal _sale_amt;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "sale_amt", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal sale_amt
        {
            get { return _sale_amt; }
            set { _sale_amt = value; }
        }
        private decimal _sale_tax;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "sale_tax", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal sale_tax
        {
            get { return _sale_tax; }
            set { _sale_tax = value; }
        }
        /// <summary>
        /// is_tax is stored separately from sale_tax, and neither one is set or checked from the
        /// other here.
        /// </summary>
        private bool _is_tax;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "is_tax", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public bool is_tax
        {
            get { return _is_tax; }
            set { _is_tax = value; }
        }
        private string _other1;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "other1", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private string _other2;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "other2", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        private string _other3;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "other3", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        private decimal _current_salepx;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "current_salepx", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal current_salepx
        {
            get { return _current_salepx; }
            set { _current_salepx = value; }
        }
        private decimal _current_inpx;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "current_inpx", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public decimal current_inpx
        {
            get { return _current_inpx; }
            set { _current_inpx = value; }
        }
        /// <summary>
        /// valid_date is kept as text, with no parsing or format check, so any string assigned here
        /// passes through unchanged.
        /// </summary>
        private string _valid_date;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "valid_date", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        private string _batch_no;
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "batch_no", DefaultValue = null, IsInsert = true, IsSelect = true, IsUpdate = true)]

        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }
        /// <summary>
        /// Because voucher_no must both start with "SO" and equal sheet_no, a line can only match a
        /// flow row if its sheet_no itself begins with "SO". The cost_price attribute turns off
        /// insert and update, so a value assigned to the property is never written back.
        /// </summary>
        private decimal _cost_price;
        /// <summary>
        /// The column name is a correlated subquery, so this field is only selected and never
        /// inserted or updated. It takes the flow row whose voucher_no starts with "SO", equals
        /// this sheet_no and item_no, and has real_qty equal to sale_qty. If several such rows match,
        /// the highest current_costpx among them is taken.
        /// </summary>
        [DataMember]
        [Data.AttributeInfo(ColumnsName = "'cost_price'=(select max(current_costpx) from wh_inout_flow where  voucher_no is not null and left(voucher_no,2)='SO' and real_qty=co_salesheet_detail.sale_qty and  wh_inout_flow.voucher_no=co_salesheet_detail.sheet_no and wh_inout_flow.item_no=co_salesheet_detail.item_no) ", DefaultValue = null, IsInsert = false, IsSelect = true, IsUpdate = false)]
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
    }
}
