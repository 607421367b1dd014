namespace ObmeNia.Service.Models
{
    /// <summary>
    /// Header of one allotment plan for one branch on one delivery date; the items it covers are in
    /// details.
    /// </summary>
    public class TaAllotPlan
    {
        /// <summary>
        /// 计划号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 配送日期
        /// </summary>
        public string work_date { get; set; }
        /// <summary>
        /// 配送站
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 配送站名
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作员名
        /// </summary>
        public string oper_user { get; set; }
        /// <summary>
        /// 确认标志
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 明细信息
        /// </summary>
        public TaAllotPlanDetail[] details { get; set; }
    }
    /// <summary>
    /// One item line of a plan; plan_qty is always present, while branch_count stays text as sent.
    /// </summary>
    public class TaAllotPlanDetail
    {
        /// <summary>
        /// 货主
        /// </summary>
        public string com_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public string class_no { get; set; }
        /// <summary>
        /// 拣区编号
        /// </summary>
        public string pick_gp { get; set; }
        /// <summary>
        /// 拣区编名
        /// </summary>
        public string pick_name { get; set; }
        /// <summary>
        /// 分播量
        /// </summary>
        public string branch_count { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 计划量
        /// </summary>
        public decimal plan_qty { get; set; }
        /// <summary>
        /// 进度
        /// </summary>
        public decimal? speed_prog { get; set; }
    /// <summary>
    /// Per-pick figures for this item, held in the TaAllotPlanPick shape.
    /// </summary>
    public TaAllotPlanPick[] picks { get; set; }
     }
    /// <summary>
    /// Picking, checking and loading figures for one item on one pick sheet. The counts are a mix
    /// of text, int and decimal, so callers must parse each one by its own type; the nullable
    /// fields can be empty when no figure has been recorded yet.
    /// </summary>
    public class TaAllotPlanPick
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 计划号
        /// </summary>
        public string pick_sheet_no { get; set; }
        /// <summary>
        /// 需求量
        /// </summary>
        public decimal need_qty { get; set; }
        /// <summary>
        /// 首单量
        /// </summary>
        public int frist_pick { get; set; }
        /// <summary>
        /// 备货量
        /// </summary>
        public string pick_qty { get; set; }
        /// <summary>
        /// 备货箱数
        /// </summary>
        public string pick_pack { get; set; }
        /// <summary>
        /// 检出箱数
        /// </summary>
        public string check_out { get; set; }
        /// <summary>
        /// 装车零散
        /// </summary>
        public string load_qty { get; set; }
        /// <summary>
        /// 装车箱数
        /// </summary>
        public int? load_pack { get; set; }
        /// <summary>
        /// 进度
        /// </summary>
        public decimal? speed_prog { get; set; }
        /// <summary>
        /// 检出量
        /// </summary>
        public decimal? real_qty { get; set; }
    }
}
