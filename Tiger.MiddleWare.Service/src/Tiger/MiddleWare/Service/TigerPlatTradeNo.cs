namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 泰格平台交易号标记
    /// </summary>
    public static class TigerPlatTradeNo
    {
        /// <summary>
        /// 打印单号交易号的标记: such trade numbers carry the channel code in their second section.
        /// </summary>
        public const string PrintNo = "PRN";

        /// <summary>
        /// 智能停车 (乐刷) 的通道代码
        /// </summary>
        public const string TigerAlipayNo = TigerData.ServerData.AlipayTradeNo.TigerAlipayNo;
    }
}
