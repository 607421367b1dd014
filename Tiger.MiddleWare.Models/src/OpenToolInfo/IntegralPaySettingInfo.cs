namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 积分支付设置信息实体类
    /// </summary>
    public class IntegralPaySettingInfo : SettingBase
    {
        #region 属性

        /// <summary>
        /// 积分
        /// </summary>
        public decimal Integral { get; set; }

        /// <summary>
        /// 可允许积分抵扣订单金额的比例
        /// </summary>
        public decimal OrderAmountRate { get; set; }

        /// <summary>
        /// 允许使用最小金额
        /// </summary>
        public decimal AllowUseMinAmount { get; set; }

        /// <summary>
        /// 积分允许使用
        /// </summary>
        public decimal IntegralAllowUse { get; set; }

        #endregion
    }
}
