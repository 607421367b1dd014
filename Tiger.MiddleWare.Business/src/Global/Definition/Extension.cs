namespace Global.Definition
{
    /// <summary>
    /// 公共定义
    /// </summary>
    public static class Extension
    {
        /// <summary>
        /// 未注册 (log title)
        /// </summary>
        public const string NotRegistered = "未注册";
    }
}
