
/*
 * Models a stock request as a header object that holds an array of line objects, and both types
 * are plain field-backed properties with no logic. A header carries the sheet number, date,
 * warehouse, operator, approval state and total quantity. Each line repeats the sheet number and
 * adds item identity, quantities and its own approval details. Only the array and the repeated
 * sheet number link the two, so code that builds or edits them must keep totals, sheet numbers and
 * approvals consistent.
 */
namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 要货申请单（主表：wh_apply）
    /// </summary>
    public class WhApplyMaster : BaseData
    {
        private string _sheet_no;       //单号
        private string _work_date;      //制单日期
        private string _branch_no;      //仓库编码
        private string _branch_name;    //仓库名称
        private string _oper_id;        //操作员代码
        private string _oper_user;      //操作员名字
        /// <summary>
        /// Lines are held by reference and start null. Each WhApplyDetail also stores its own
        /// sheet_no, and nothing here keeps those values equal to this header's _sheet_no.
        /// </summary>
        private WhApplyDetail[] _detail;//明细表
        /// <summary>
        /// Held as a string, unlike the int approve_flag on PoOrder, so code that compares flags
        /// across the two types must convert one side.
        /// </summary>
        private string _approve_flag;   //审核标识
        private string _approve_id;     //审核人
        /// <summary>
        /// A plain decimal, so an unset total reads as 0 rather than null, and it is never
        /// recomputed from the lines' order_qty.
        /// </summary>
        private decimal _total_qty;     //总数量

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        /// <summary>
        /// 制单日期
        /// </summary>
        public string work_date
        {
            set { _work_date = value; }
            get { return _work_date; }
        }

        /// <summary>
        /// 仓库编码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string branch_name
        {
            set { _branch_name = value; }
            get { return _branch_name; }
        }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        /// <summary>
        /// 操作员名字
        /// </summary>
        public string oper_user
        {
            set { _oper_user = value; }
            get { return _oper_user; }
        }

        /// <summary>
        /// 明细
        /// </summary>
        public WhApplyDetail[] Detail
        {
            set { _detail = value; }
            get { return _detail; }
        }

        /// <summary>
        /// 审核标识
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }

        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_id
        {
            set { _approve_id = value; }
            get { return _approve_id; }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        public decimal total_qty
        {
            set { _total_qty = value; }
            get { return _total_qty; }
        }
    }

    /// <summary>
    /// 要货申请单（明细表：wh_apply_detail）
    /// </summary>
    public class WhApplyDetail
    {
        /// <summary>
        /// Unlike the header, the line type has no base class, so members inherited from BaseData
        /// are not present on lines.
        /// </summary>
        private string _flow_id;        //流水号
        /// <summary>
        /// This copy of the header's sheet number is the only way back from a line to its header,
        /// because the line holds no reference to the header object.
        /// </summary>
        private string _sheet_no;       //单号
        private string _item_no;        //物料编码
        private string _item_pym;       //物料名称拼音码
        private string _item_name;      //物料名称
        /// <summary>
        /// Stock, sales and approved quantities are strings while _order_qty is a decimal, so
        /// comparing or adding them needs parsing first, and empty or non-numeric text must be
        /// handled at that point.
        /// </summary>
        private string _stock_qty;      //库存量
        /// <summary>
        /// Defaults to 0 when not set, so a line with no order quantity cannot be told apart from
        /// one that explicitly orders zero.
        /// </summary>
        private decimal _order_qty;      //订货量
        private string _sale_3day_qty;  //日均销量
        private string _approve_qty;    //审批数量
        /// <summary>
        /// Approval data sits on each line as well as on the header, so a line can carry its own
        /// approver, name and date, and nothing here keeps them matching the header's approve_id.
        /// </summary>
        private string _approve_id;     //审批人
        private string _approve_date;   //审批日期
        private string _approve_user;   //审批人名
        private string _oper_id;        //操作员代码
        private string _oper_user;      //操作员名

        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        /// <summary>
        /// 物料编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        /// <summary>
        /// 物料名称拼音码
        /// </summary>
        public string item_pym
        {
            set { _item_pym = value; }
            get { return _item_pym; }
        }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }

        /// <summary>
        /// 库存量
        /// </summary>
        public string stock_qty
        {
            set { _stock_qty = value; }
            get { return _stock_qty; }
        }

        /// <summary>
        /// 订货量
        /// </summary>
        public decimal order_qty
        {
            set { _order_qty = value; }
            get { return _order_qty; }
        }

        /// <summary>
        /// 日均销售量
        /// </summary>
        public string sale_3day_qty
        {
            set { _sale_3day_qty = value; }
            get { return _sale_3day_qty; }
        }

        /// <summary>
        /// 审批数量
        /// </summary>
        public string approve_qty
        {
            set { _approve_qty = value; }
            get { return _approve_qty; }
        }

        /// <summary>
        /// 审批人
        /// </summary>
        public string approve_id
        {
            set { _approve_id = value; }
            get { return _approve_id; }
        }

        /// <summary>
        /// 审批日期
        /// </summary>
        public string approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }

        /// <summary>
        /// 审批人名
        /// </summary>
        public string approve_user
        {
            set { _approve_user = value; }
            get { return _approve_user; }
        }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        /// <summary>
        /// 操作员名
        /// </summary>
        public string oper_user
        {
            set { _oper_user = value; }
            get { return _oper_user; }
        }
    }
}
