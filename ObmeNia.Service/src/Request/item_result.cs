namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Item lookup result. The property names carry no serializer attributes, so Newtonsoft.Json
    /// maps them to JSON members with exactly these snake_case names, and renaming a property
    /// changes the wire format. All flags are strings holding "Y" or "N" rather than bools, so
    /// compare them as text. Some values that look numeric are strings too: item_son_qty,
    /// in_stock_factor and unit_price. Parse these before doing arithmetic, and expect them to be
    /// null or empty. sale_price, base_price, in_price, vip_price, weight_qty and num1 to num5 are
    /// decimals, and shelf_day and shelf_day_factor are ints. When a member is absent these read as
    /// 0, so a missing price looks the same as a zero price. weight_qty is documented as a weighing
    /// type code (0, 1 or 2) but is declared decimal, so compare it against whole values. shelf_day
    /// is a count in the unit given by shelf_day_factor. For example, shelf_day 3 is only
    /// meaningful together with its factor. other3 is filled only when other1 is "Y".
    /// </summary>
    public class item_result
    {
        /// <summary>
        /// 库存标记，Y：有库存 N:无库存
        /// </summary>
        public string stock_flag { get; set; }

        /// <summary>
        /// 绑定标记，Y：有绑定 N：无绑定
        /// </summary>
        public string bind_flag { get; set; }

        /// <summary>
        /// 商品SKU编码
        /// </summary>
        public string item_son_no { get; set; }

        /// <summary>
        /// SKU编码对应库存
        /// </summary>
        public string item_son_qty { get; set; }

        /// <summary>
        /// 更新库存的约定值
        /// </summary>
        public string in_stock_factor { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 商品子名称
        /// </summary>
        public string item_subname { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        public string pym { get; set; }

        /// <summary>
        /// 称重标记
        /// </summary>
        public string weight_flag { get; set; }

        /// <summary>
        /// 保质期
        /// </summary>
        public int shelf_day { get; set; }

        /// <summary>
        /// 保质期单位
        /// </summary>
        public int shelf_day_factor { get; set; }

        /// <summary>
        /// 分类编码
        /// </summary>
        public string class_no { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string class_name { get; set; }

        /// <summary>
        /// 品牌编码
        /// </summary>
        public string brand_no { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brand_name { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string product_area { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal sale_price { get; set; }

        /// <summary>
        /// 商品基价
        /// </summary>
        public decimal base_price { get; set; }

        /// <summary>
        /// 商品进价
        /// </summary>
        public decimal in_price { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal vip_price { get; set; }

        /// <summary>
        /// 计量单位编号
        /// </summary>
        public string unit_no { get; set; }

        /// <summary>
        /// 计量单位名称
        /// </summary>
        public string unit_name { get; set; }

        /// <summary>
        /// 其他属性1备用,Y:实物码 N:商品码
        /// </summary>
        public string other1 { get; set; }

        /// <summary>
        /// 其他属性1备用,Y:活动商品 1:非活动商品
        /// </summary>
        public string other2 { get; set; }

        /// <summary>
        /// 其他属性1备用,当other1="Y"的时候存储母码的商品名称
        /// </summary>
        public string other3 { get; set; }

        /// <summary>
        /// 单价=售价（JAVA加的，用于修改售价）
        /// </summary>
        public string unit_price { get; set; }

        /// <summary>
        /// 称重类型，0：不称重；1：计量秤，2；计价秤
        /// </summary>
        public decimal weight_qty { get; set; }

        /// <summary>
        /// 交易数量是否允许修改，Y：允许修改；N：不允许修改
        /// </summary>
        public string weight_qty_flag { get; set; }

        /// <summary>
        /// 交易数量（Y肉/鱼价格要重量；N蔬菜不计价）
        /// </summary>
        public decimal num1 { get; set; }
        
        /// <summary>
        /// 交易数量（Y蔬菜价格要重量；N肉鱼不计价）
        /// </summary>
        public decimal num2 { get; set; }

        /// <summary>
        /// 交易数量（红秤）
        /// </summary>
        public decimal num3 { get; set; }


        /// <summary>
        /// 交易数量（黄秤）
        /// </summary>
        public decimal num4 { get; set; }

        /// <summary>
        /// 交易数量（棚秤）
        /// </summary>
        public decimal num5 { get; set; }

        /// <summary>
        /// 柜组名称
        /// </summary>
        public string counter_name { get; set; }

        /// <summary>
        /// 柜组编码
        /// </summary>
        public string counter_no { get; set; }

        /// <summary>
        /// 货架
        /// </summary>
        public string shelf_no { get; set; }
    }
}
