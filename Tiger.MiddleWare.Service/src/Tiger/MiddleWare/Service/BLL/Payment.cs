namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 平板支付记录: the tablet server (CommonFunc) records the payments of a tablet.
    /// </summary>
    public static class Payment
    {
        /// <summary>
        /// 支付记录（加入支付流水）
        /// </summary>
        public static object AddPayFlow(string siteMark, string storeCode)
        {
            return CommonFunc.Call("AddPayFlow", new { siteMark, storeCode });
        }

        /// <summary>
        /// 企鹅微笑广告机支付记录
        /// </summary>
        public static object SmileInit(string siteMark, string storeCode)
        {
            return CommonFunc.Call("SmileInit", new { siteMark, storeCode });
        }
    }
}
