namespace Globals.PosEnum {
    /// <summary>
    /// 交易类型
    /// </summary>
    public enum TradeType {

        /// <summary>
        /// 销售
        /// </summary>
        Sale = 1,

        /// <summary>
        /// 批量采购
        /// </summary>
        BatchSale = 2,

        /// <summary>
        /// 预售
        /// </summary>
        PreSale = 3,

        /// <summary>
        /// 外带
        /// </summary>
        TakeOutSale = 4,
    }
}
