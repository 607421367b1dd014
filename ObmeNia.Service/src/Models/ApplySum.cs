/*
 * Holds one item's purchase-request summary: identifying strings, two nullable quantity totals and
 * an array of per-branch detail records. Every property reads and writes its private backing field
 * directly, with no validation, so nothing here recomputes the totals or checks them against the
 * details.
 */
namespace ObmeNia.Service.Models
{ 
    /// <summary>
    /// 功能说明:申购汇总对象
    /// </summary>
    public class ApplySum
    { 
        private string item_no_;
        private string item_subno_;
        private string item_name_;
        /// <summary>
        /// Nullable, so an unset total stays null rather than reading as zero, and callers adding
        /// totals must handle null.
        /// </summary>
        private decimal? order_qty_;
        private decimal? real_qty_;
        /// <summary>
        /// The setter keeps the array reference it is given, so later changes to that array or its
        /// elements show through this object.
        /// </summary>
        private ApplySumDetaill[] ApplySumDetaills_;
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
        /// 定量合计
        /// </summary>
        public decimal? order_qty
        {
            set { order_qty_ = value; }
            get { return order_qty_; }
        }
        /// <summary>
        /// 实收合计
        /// </summary>
        public decimal? real_qty
        {
            set { real_qty_ = value; }
            get { return real_qty_; }
        }
        /// <summary>
        /// 申购汇总明细
        /// </summary>
        public ApplySumDetaill[] ApplySumDetaills
        {
            set { ApplySumDetaills_ = value; }
            get { return ApplySumDetaills_; }
        }  

    }
}
