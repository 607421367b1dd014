namespace ObmeNia.Service.Models
{
    /// <summary>
    /// One line item of a sheet, linked to its header by sheet_no and ordered by line_no. All
    /// numeric values (unit_factor, price, sale_price, sale_qty, real_qty, stock2_qty) are strings
    /// and must be parsed before arithmetic; empty or non-numeric text will fail a strict parse.
    /// price is the purchase price and sale_price the selling price. real_qty is the quantity
    /// actually received and can differ from sale_qty. remark and memo are separate fields.
    /// </summary>
    public class SheetDetail
    {
        #region 属性

        /// <summary>
        /// 流程ID
        /// </summary>
        public string flow_id { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public string line_no { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string unit_info { get; set; }

        /// <summary>
        /// 单位转换因子
        /// </summary>
        public string unit_factor { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public string price { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public string sale_price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string sale_qty { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string valid_date { get; set; }

        /// <summary>
        /// 实到数量
        /// </summary>
        public string real_qty { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// 零售库存数
        /// </summary>
        public string stock2_qty { get; set; }

        /// <summary>
        /// 供货商
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 附加1
        /// </summary>
        public string other1 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        #endregion
    }
}
