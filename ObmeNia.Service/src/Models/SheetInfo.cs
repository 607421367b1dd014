namespace ObmeNia.Service.Models
{
    /// <summary>
    /// Header of one business document (sale, purchase or transfer sheet). Every field except
    /// sheet_type and Details is a plain string, so dates, flags and codes carry no type checking
    /// here; callers must parse and validate them. The d_branch fields hold the receiving branch
    /// and apply to transfer-style sheets, while cust_no and sup_no each apply only to sheet types
    /// that have that party. Details may be null or empty, so iterate it defensively.
    /// </summary>
    public class SheetInfo
    {
        #region 属性
        /// <summary>
        /// 单据类型
        /// </summary>
        public SheetType sheet_type { get; set; }
        /// <summary>
        /// 单据或收据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 调入机构
        /// </summary>
        public string d_branch_no { get; set; }
        /// <summary>
        /// 调入机构名称
        /// </summary>
        public string d_branch_name { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 处理日期
        /// </summary>
        public string work_date { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public string valid_date { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 终端编号
        /// </summary>
        public string terminal { get; set; }
        /// <summary>
        /// 联系人编号
        /// </summary>
        public string supcust_no { get; set; }
        /// <summary>
        /// 联系人名称
        /// </summary>
        public string supcust_name { get; set; }
        /// <summary>
        /// 审核标记
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 凭证编号
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 单据明细
        /// </summary>
        public SheetDetail[] Details { get; set; }
        #endregion
    }
}
