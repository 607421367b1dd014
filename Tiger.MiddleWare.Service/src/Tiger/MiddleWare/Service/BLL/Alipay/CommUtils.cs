namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// 通用判断
    /// </summary>
    public static class CommUtils
    {
        /// <summary>
        /// True when the value is null or its text is empty.
        /// </summary>
        public static bool isEmpty(object value)
        {
            return ZaldeRix.Common.IsEmpty(value);
        }
    }
}
