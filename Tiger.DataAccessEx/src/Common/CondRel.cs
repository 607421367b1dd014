namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 条件关系；名称即写入SQL的关键字
    /// </summary>
    public enum CondRel
    {
        /// <summary>
        /// 并且
        /// </summary>
        AND,

        /// <summary>
        /// 或者
        /// </summary>
        OR
    }
}
