namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 新增商品资料
    /// </summary>
    public class ItemCreate : BaItem
    {
        /// <summary>
        /// 短名称
        /// </summary>
        public string item_subname { get; set; }
        /// <summary>
        /// 类别编号
        /// </summary>
        public string class_no { get; set; }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public string brand_no { get; set; }
        /// <summary>
        /// 商品型號
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public string base_price { get; set; }
        /// <summary>
        /// 进货金额
        /// </summary>
        public string in_price { get ; set ; }
        /// <summary>
        /// 零售金额
        /// </summary>
        public string sale_price { get; set; }
        /// <summary>
        /// VIP金额
        /// </summary>
        public string vip_price { get; set; }
        /// <summary>
        /// 产地
        /// </summary>
        public string product_area { get; set; }
        /// <summary>
        /// 状态 1否 2可进退货 3不可
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 秤重标志
        /// </summary>
        public string weight_flag { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public string grade { get; set; }

        /// <summary>
        /// 安全库存
        /// </summary>
        public decimal init_qty { get; set; }
        /// <summary>
        /// 1销售 2录入 3调入 4调出
        /// 5领用退回 6作废商品
        /// </summary>
        public string sale_type { get; set; }

        /// <summary>
        /// 柜台编号
        /// </summary>
        public string counter_no { get; set; }
        /// <summary>
        /// 保鲜天数
        /// </summary>
        public int shelf_day { get; set; }
        /// <summary>
        /// 固定进货周期
        /// </summary>
        public decimal buy_cycle { get; set; }

        /// <summary>
        /// 固定到货周期
        /// </summary>
        public decimal arrive_cycle { get; set; }
        /// <summary>
        /// 消费税率
        /// </summary>
        public decimal buy_tax { get; set; }
        /// <summary>
        /// 增值税率
        /// </summary>
        public decimal sale_tax { get; set; }

        /// <summary>
        /// 成为套餐商品时子商品数量
        /// </summary>
        public decimal item_son_qty { get; set; }
        /// <summary>
        /// 折扣标志
        /// </summary>
        public string flag1 { get; set; }
        /// <summary>
        /// 员工可打印B或O
        /// </summary>
        public string flag2 { get; set; }
        /// <summary>
        /// 库存管理标志YN
        /// </summary>
        public string stock_flag { get; set; }
        /// <summary>
        /// 替代商品扣减标志 Y扣减 C不扣减
        /// </summary>
        public string sub_price_flag { get; set; }

        /// <summary>
        /// 可改零售价标志
        /// </summary>
        public string changepx_flag { get; set; }
        /// <summary>
        /// 是否可门店自采 Y/N/P 
        /// </summary>
        public string branch_buy { get; set; }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string other1 { get; set; }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string other2 { get; set; }
        /// <summary>
        /// 原价1
        /// </summary>
        public decimal num1 { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal num2 { get; set; }
        /// <summary>
        /// 母件只用数量
        /// </summary>
        public decimal num3 { get; set; }
        /// <summary>
        /// 母件可拆分数量
        /// </summary>
        public decimal num4 { get; set; }
        /// <summary>
        /// 备用字段
        /// </summary>
        public decimal num5 { get; set; }
    }
}
