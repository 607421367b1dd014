namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 单据查询
    /// </summary>
    public class query_sheet_master
    {
        /// <summary>
        /// ID
        /// </summary>
        public string id
        {
            // Every field is held as a string, including amounts, quantities and dates, so no
            // parsing or range check happens on this type and any value arrives exactly as sent.
            get;
            set;
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            get;
            set;
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string branch_no
        {
            get;
            set;
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string branch_name
        {
            get;
            set;
        }

        /// <summary>
        /// 移入仓
        /// </summary>
        public string d_branch_no
        {
            // The move-in warehouse fields are filled only for sheets that move stock between two
            // units; other sheets leave them empty.
            get;
            set;
        }

        /// <summary>
        /// 移入仓名称
        /// </summary>
        public string d_branch_name
        {
            get;
            set;
        }

        /// <summary>
        /// 往来单位
        /// </summary>
        public string supcust_no
        {
            get;
            set;
        }

        /// <summary>
        /// 往来单位名称
        /// </summary>
        public string supcust_name
        {
            get;
            set;
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string sheet_flag
        {
            get;
            set;
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public string approve_flag
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_date
        {
            get;
            set;
        }

        /// <summary>
        /// 单据金额
        /// </summary>
        public string sheet_amt
        {
            // The amount is kept as text, so callers must parse it before doing arithmetic or
            // comparing it as a number.
            get;
            set;
        }

        /// <summary>
        /// 数量
        /// </summary>
        public string sheet_qty
        {
            // The quantity is text like the amount, so totals must be parsed before use.
            get;
            set;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string oper_name
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get;
            set;
        }
    }
}
