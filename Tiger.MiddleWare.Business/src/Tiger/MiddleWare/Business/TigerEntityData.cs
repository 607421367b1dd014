namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 实体数据定义
    /// </summary>
    public static class TigerEntityData
    {
        /// <summary>
        /// 系统配置键
        /// </summary>
        public static class SysConfigKeyData
        {
            /// <summary>
            /// 注册码
            /// </summary>
            public const string RegisterNo = "RegisterNo";
        }
    }
}
