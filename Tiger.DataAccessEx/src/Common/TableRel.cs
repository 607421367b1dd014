namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 表关联类型
    /// </summary>
    public enum TableRel
    {
        /// <summary>
        /// 内关联
        /// </summary>
        Inner,

        /// <summary>
        /// 左关联
        /// </summary>
        Left,

        /// <summary>
        /// 右关联
        /// </summary>
        Right
    }
}
