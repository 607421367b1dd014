namespace Tiger.MiddleWare.Service.BLL.NaHuaSuan
{
    /// <summary>
    /// 汇声帮(纳华算)接口常量: request paths added to the address from settings, and the pieces
    /// the request text is built from.
    /// </summary>
    public static class NaHuaSuanConstants
    {
        /// <summary>
        /// 下单并支付路径
        /// </summary>
        public const string NaHuaSuan_OrderAndPay_Path_BD_2 = "/OrderAndPay";

        /// <summary>
        /// 订单查询路径
        /// </summary>
        public const string NaHuaSuanQuery_Path_BD_2 = "/Query";

        /// <summary>
        /// 撤销路径
        /// </summary>
        public const string NaHuaSuan_Cancel_Path_BD_2 = "/Cancel";

        /// <summary>
        /// 退款路径
        /// </summary>
        public const string NaHuaSuan_RefundNo_Path_BD_2 = "/Refund";

        /// <summary>
        /// 订单同步路径; the signed timestamp query follows it.
        /// </summary>
        public const string NaHuaSuan_SyncOrder_Path_BD_2 = "/SyncOrder?";

        /// <summary>
        /// 空商品明细
        /// </summary>
        public const string Empty_Code = "[]";

        /// <summary>
        /// 文本字段后缀
        /// </summary>
        public const string Element_Code = "";

        /// <summary>
        /// 金额字段后缀
        /// </summary>
        public const string Element_One_Code = "";

        /// <summary>
        /// 同步请求体开头
        /// </summary>
        public const string Param_Code = "{";

        /// <summary>
        /// 签名串与密钥之间的分隔
        /// </summary>
        public const string Key_Code = "&key=";

        /// <summary>
        /// 退款单号里去掉的连字符
        /// </summary>
        public const string Lin_Code = "-";
    }
}
