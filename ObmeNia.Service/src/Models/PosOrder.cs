namespace ObmeNia.Service.Models
{
    /// <summary>
    /// POS商品销售单主表类
    /// </summary>
    public class PosOrder
    {
        /// <summary>
        /// 流水单号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 主辅单位销售数量
        /// </summary>
        public decimal total_qty { get; set; }

        /// <summary>
        /// 辅单位销售数量
        /// </summary>
        public string total_qty2 { get; set; }

        /// <summary>
        /// 合计含税应收
        /// </summary>
        public decimal total_amt { get; set; }

        /// <summary>
        /// 原始单号
        /// </summary>
        public string sale_no { get; set; }

        /// <summary>
        /// 营业员编号
        /// </summary>
        public string sale_man { get; set; }

        /// <summary>
        /// 店名
        /// </summary>
        public string shop_name { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public VipInfo vip { get; set; }

        /// <summary>
        /// 销售明细
        /// </summary>
        public PosDetails[] details { get; set; }

        /// <summary>
        /// 付款信息
        /// </summary>
        public PayResult payment { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string oper_name { get; set; }
    }
}
