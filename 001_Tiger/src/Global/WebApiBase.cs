namespace Global
{
    /// <summary>
    /// Addresses of the service's web API that WCFClient probes and posts settings to. The
    /// service in this code base serves no such API and the addresses are not kept, so they are
    /// unset: the calls fail and the callers take their failure branch.
    /// </summary>
    public static class WebApiBase
    {
        /// <summary>
        /// 服务检测地址（{0} 为端口）
        /// </summary>
        public static string WebApiHost;

        /// <summary>
        /// 服务重启后的检测地址（{0} 为端口）
        /// </summary>
        public static string WebApiHost_ReStart;

        /// <summary>
        /// 设置参数的路径
        /// </summary>
        public static string WebApiSetConfig;

        /// <summary>
        /// 设置参数的请求内容前缀
        /// </summary>
        public static string WebApiSetConfigData;
    }
}
