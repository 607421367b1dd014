namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 理钱宝支付设置信息
    /// </summary>
    public class LQBSettingInfo : SettingBase
    {
        /// <summary>
        /// 获取或设置最低消费
        /// </summary>
        public decimal LessAmount { get; set; }

        /// <summary>
        /// 获取或设置初始化额度
        /// </summary>
        public decimal InitAmount { get; set; }

        /// <summary>
        /// 获取或设置支付模式（true消费，false赊账）
        /// </summary>
        public bool PayMode { get; set; }

        /// <summary>
        /// 获取或设置单笔使用额度
        /// </summary>
        public decimal MaxPayAmount { get; set; }

        /// <summary>
        /// 获取或设置消费多少才可以开始赊账（当存在未还款订单时）
        /// </summary>
        public decimal StartRewardAmount { get; set; }

        /// <summary>
        /// 获取或设置允许的赊账金额
        /// </summary>
        public decimal AllowRewardAmount { get; set; }

        /// <summary>
        /// 获取或设置是否允许重复赊账(即存在未还款订单时,如果还能赊账,会将赊账金额加到原未还款订单上)
        /// </summary>
        public bool AllowRepeatReward { get; set; }
    }
}
