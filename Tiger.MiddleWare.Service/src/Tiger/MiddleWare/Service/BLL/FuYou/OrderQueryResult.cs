namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    /// <summary>
    /// 富友退款查询状态
    /// </summary>
    public enum OrderQueryResult
    {
        /// <summary>
        /// 其他(查询异常)
        /// </summary>
        Other = -1
    }
}
