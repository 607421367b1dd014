/*
 * Describes a store sales document as a header with string identifiers, dates kept as text,
 * decimal totals and an array of line details. Each property only stores or returns its backing
 * field. Unlike the summary types, the totals are non-nullable, so a new instance reports zero
 * amount and quantity until set. No code here derives the totals from the details.
 */
namespace ObmeNia.Service.Models
{ 
    /// <summary>
    /// 功能说明:门店销售单对象
    /// </summary>
    public class PosBatchSale
    { 
        private string sheet_no_;
        /// <summary>
        /// Both dates are plain strings, so no format is checked, and comparing them orders text
        /// rather than dates; for example, ordinal comparison puts "10" before "2".
        /// </summary>
        private string work_date_;
        private string trans_date_;
        private string branch_no_;
        private string branch_name_;
        private string approve_;
        private string cust_no_;
        private string cust_name_;
        /// <summary>
        /// Decimal keeps base-ten amounts exact, so 0.1 plus 0.2 gives exactly 0.3; the default is
        /// 0 rather than null.
        /// </summary>
        private decimal total_amt_;
        private decimal total_qty_;
        private string shop_name_;
        /// <summary>
        /// Free text with no enumeration, so any value can be stored and callers must agree on the
        /// codes.
        /// </summary>
        private string doc_type_;
        /// <summary>
        /// Null until assigned, so callers iterating the details should check for null; the setter
        /// keeps the caller's array reference rather than a copy.
        /// </summary>
        private PosBatchSaleDetail[] details_;
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            set { sheet_no_ = value; }
            get { return sheet_no_; }
        }
        /// <summary>
        /// 单据日
        /// </summary>
        public string work_date
        {
            set { work_date_ = value; }
            get { return work_date_; }
        }
        /// <summary>
        /// 申报日
        /// </summary>
        public string trans_date
        {
            set { trans_date_ = value; }
            get { return trans_date_; }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            set { branch_no_ = value; }
            get { return branch_no_; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name
        {
            set { branch_name_ = value; }
            get { return branch_name_; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve
        {
            set { approve_ = value; }
            get { return approve_; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no
        {
            set { cust_no_ = value; }
            get { return cust_no_; }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name
        {
            set { cust_name_ = value; }
            get { return cust_name_; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal total_amt
        {
            set { total_amt_ = value; }
            get { return total_amt_; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal total_qty
        {
            set { total_qty_ = value; }
            get { return total_qty_; }
        }
        /// <summary>
        /// 店名
        /// </summary>
        public string shop_name
        {
            set { shop_name_ = value; }
            get { return shop_name_; }
        }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string doc_type
        {
            set { doc_type_ = value; }
            get { return doc_type_; }
        }
        /// <summary>
        /// 门店销售单明细
        /// </summary>
        public PosBatchSaleDetail[] details
        {
            set { details_ = value; }
            get { return details_; }
        }  

    }
}
