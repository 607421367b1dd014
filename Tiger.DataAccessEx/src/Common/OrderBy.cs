namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 排序方式；名称即写入SQL的关键字
    /// </summary>
    public enum OrderBy
    {
        /// <summary>
        /// 升序
        /// </summary>
        ASC,

        /// <summary>
        /// 降序
        /// </summary>
        DESC
    }
}
