namespace ObmeNia.Service.Models
{
    /// <summary>
    /// POS商品销售单明细表类
    /// </summary>
    public class PosDetails
    {
        /// <summary>
        /// 流水单号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 营业员编号
        /// </summary>
        public string sale_man { get; set; }

        /// <summary>
        /// 计量单位编码
        /// </summary>
        public string unit_no { get; set; }

        /// <summary>
        /// 计量单位名称
        /// </summary>
        public string unit_name { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal order_qty { get; set; }

        /// <summary>
        /// 零售单价
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal sale_amt { get; set; }
    }
}
