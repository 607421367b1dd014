namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 数据访问公共常量
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 代理方式执行存储过程时命令的前缀
        /// </summary>
        public const string RPC_COMMAND = "EXEC ";
    }
}
