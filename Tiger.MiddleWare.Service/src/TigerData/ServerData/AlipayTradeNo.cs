namespace TigerData.ServerData
{
    /// <summary>
    /// 聚合支付交易号中的通道代码: the three characters that start the channel trade number (the
    /// third '_' section), or the second section of a print-number trade number.
    /// </summary>
    public static class AlipayTradeNo
    {
        /// <summary>
        /// FK_支付宝
        /// </summary>
        public const string FKAlipayNo = "FKA";

        /// <summary>
        /// 智能停车 (乐刷)
        /// </summary>
        public const string TigerAlipayNo = "TGA";
    }
}
