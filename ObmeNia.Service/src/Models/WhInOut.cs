/*
 * Document header data derived from BaseData: sheet, date and voucher identifiers, branch, shop
 * and supplier names, a total amount, operator and approval fields, a doc_type and its
 * WhInOutDetail lines. Every property just reads or writes its private field, so the object holds
 * whatever the caller puts in and runs no logic of its own.
 */
namespace ObmeNia.Service.Models
{
    public class WhInOut : BaseData
    {
        private string _sheet_no;
        /// <summary>
        /// Kept as a string, so no date format or parsing is enforced here; callers decide the
        /// format.
        /// </summary>
        private string _work_date;
        private string _voucher_no;
        private string _branch_name;
        private string _shop_name;
        private string _d_branch_name;
        private string _sup_no;
        private string _sup_name;
        private string _sup_pym;
        /// <summary>
        /// Stored as given, not summed from Items; it matches the detail lines only if the filler
        /// keeps it so.
        /// </summary>
        private decimal _total_amt;
        private string _oper_id;
        private string _approve_id;
        /// <summary>
        /// A plain int, 0 when unset; no range or allowed set of values is checked here.
        /// </summary>
        private int _approve_flag;
        /// <summary>
        /// A free string with no check against any list of types.
        /// </summary>
        private string _doc_type;
        private WhInOutDetail[] _items;

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public string work_date
        {
            get { return _work_date; }
            set { _work_date = value; }
        }

        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }

        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }

        public string shop_name
        {
            get { return _shop_name; }
            set { _shop_name = value; }
        }

        public string d_branch_name
        {
            get { return _d_branch_name; }
            set { _d_branch_name = value; }
        }


        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }

        /// <summary>
        /// 拼音简码 
        /// </summary>
        public string sup_pym
        {
            get { return _sup_pym; }
            set { _sup_pym = value; }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal total_amt
        {
            get { return _total_amt; }
            set { _total_amt = value; }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_id
        {
            get { return _approve_id; }
            set { _approve_id = value; }
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public int approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }


        public string doc_type
        {
            get { return _doc_type; }
            set { _doc_type = value; }
        }

        /// <summary>
        /// Keeps the caller's array reference rather than a copy, so later changes to that array
        /// show through this object; null until set.
        /// </summary>
        public WhInOutDetail[] Items
        {
            get { return _items; }
            set { _items = value; }
        }

    }
}
