/*
 * Carries one supplier order header and its array of detail lines as plain data. Each public
 * property reads or writes its own private field, with no checks, conversion or side effects.
 * Totals, status and approval values are stored exactly as given, so whatever fills the object
 * must keep them consistent with Items. The class adds no logic of its own beyond what it inherits
 * from BaseData.
 */
using System;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// Derives from BaseData, so any members declared there travel with each order alongside the
    /// fields below.
    /// </summary>
    public class PoOrder : BaseData
    {
        private string _sheet_no;           //进货单号
        /// <summary>
        /// Dates are kept as strings, so no format is parsed or checked here and every writer and
        /// reader must agree on one; _valid_date below works the same way.
        /// </summary>
        private string _work_date;          //业务日期
        private string _sup_no;             //供应商编码
        private string _branch_no;          //供应商总店编码
        private string _sup_name;           //供应商名称
        private string _sup_pym;            //供应商名称拼音码
        /// <summary>
        /// An int field is 0 until assigned, so an order built without setting it reads as status
        /// 0; _approve_flag behaves the same way.
        /// </summary>
        private int    _order_status;       //订单状态
        private string _valid_date;         //有效期限
        /// <summary>
        /// Nullable, so a missing total (null) stays distinct from a real 0. Nothing in this class
        /// sums Items into either total, so the totals can disagree with the lines if they are not
        /// set together.
        /// </summary>
        private Decimal? _total_amt;        //总金额
        private Decimal? _total_qty;        //总数量

        private string _oper_id;            //操作员代码
        private string _approve_id;         //审核人
        private int    _approve_flag;       //审核标识
        /// <summary>
        /// The array is stored and returned by reference and is null until set, so readers must
        /// check it before iterating, and edits made through the returned array change this order.
        /// </summary>
        private PoOrderDetail[] _Items;     //订单明细

        private string _oper_name;          //操作员名字
        private string _shop_name;          //总店名称

        /// <summary>
        /// 进货单号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string work_date
        {
            get { return _work_date; }
            set { _work_date = value; }
        }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        /// <summary>
        /// 总店编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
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
        /// 供应商名称拼音码
        /// </summary>
        public string sup_pym
        {
            get { return _sup_pym; }
            set { _sup_pym = value; }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int order_status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }

        /// <summary>
        /// 有效期限
        /// </summary>
        public string valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public Decimal? total_amt
        {
            get { return _total_amt; }
            set { _total_amt = value; }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        public Decimal? total_qty
        {
            get { return _total_qty; }
            set { _total_qty = value; }
        }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// 审批人
        /// </summary>
        public string approve_id
        {
            get { return _approve_id; }
            set { _approve_id = value; }
        }

        /// <summary>
        /// 审批标识
        /// </summary>
        public int approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        /// <summary>
        /// 订单明细
        /// </summary>
        public PoOrderDetail[] Items
        {
            set { _Items = value; }
            get { return _Items; }
        }

        /// <summary>
        /// 操作员名
        /// </summary>
        public string oper_name
        {
            get { return _oper_name; }
            set { _oper_name = value; }
        }

        /// <summary>
        /// 总店名称
        /// </summary>
        public string shop_name
        {
            get { return _shop_name; }
            set { _shop_name = value; }
        }
    }
}
