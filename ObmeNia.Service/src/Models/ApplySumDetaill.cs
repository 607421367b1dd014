/*
 * Carries one branch's line in a purchase-request summary: branch and item identifiers as strings
 * plus nullable ordered and received quantities. Properties are plain pass-throughs to private
 * fields. Nothing ties item_no here to the parent summary's item_no, so any matching is up to
 * callers.
 */
namespace ObmeNia.Service.Models
{ 
    /// <summary>
    /// 功能说明:申购汇总明细对象
    /// </summary>
    public class ApplySumDetaill
    { 
        /// <summary>
        /// Stored exactly as assigned; empty and null are both accepted.
        /// </summary>
        private string branch_no_;
        private string branch_name_;
        private string item_no_;
        private string item_subno_;
        private string item_name_;
        /// <summary>
        /// Null means no quantity was set, which differs from an explicit zero; adding these with
        /// lifted decimal? operators yields null if any operand is null, so 5 + null gives null,
        /// not 5.
        /// </summary>
        private decimal? order_qty_;
        private decimal? real_qty_;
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
        /// 货号
        /// </summary>
        public string item_no
        {
            set { item_no_ = value; }
            get { return item_no_; }
        }
        /// <summary>
        /// 子号
        /// </summary>
        public string item_subno
        {
            set { item_subno_ = value; }
            get { return item_subno_; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string item_name
        {
            set { item_name_ = value; }
            get { return item_name_; }
        }
        /// <summary>
        /// 定量
        /// </summary>
        public decimal? order_qty
        {
            set { order_qty_ = value; }
            get { return order_qty_; }
        }
        /// <summary>
        /// 实收
        /// </summary>
        public decimal? real_qty
        {
            set { real_qty_ = value; }
            get { return real_qty_; }
        }  

    }
}
