namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// SQL关键字（表关联语句用）
    /// </summary>
    public static class Keys
    {
        /// <summary>
        /// 空格
        /// </summary>
        public const string Space = " ";

        /// <summary>
        /// 内关联
        /// </summary>
        public const string Inner = " INNER";

        /// <summary>
        /// 左
        /// </summary>
        public const string Left = "LEFT";

        /// <summary>
        /// 右
        /// </summary>
        public const string Right = "RIGHT";

        /// <summary>
        /// 外
        /// </summary>
        public const string Outer = "OUTER";

        /// <summary>
        /// 关联
        /// </summary>
        public const string Join = " JOIN ";

        /// <summary>
        /// 关联条件
        /// </summary>
        public const string On = " ON ";
    }
}
