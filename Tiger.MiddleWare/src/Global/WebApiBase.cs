namespace Global
{
    /// <summary>
    /// Addresses of the service's web API (its /App/ host on the saved port) that WCFClient
    /// probes and posts settings to: GET OpenState, and POST EditPayParameter with Code=type.
    /// </summary>
    public static class WebApiBase
    {
        /// <summary>
        /// 服务检测地址（{0} 为端口）
        /// </summary>
        public static string WebApiHost = "http://localhost:{0}/App/OpenState";

        /// <summary>
        /// 服务重启后的检测地址（{0} 为端口）
        /// </summary>
        public static string WebApiHost_ReStart = "http://127.0.0.1:{0}/App/OpenState";

        /// <summary>
        /// 设置参数的路径（接在检测地址后，指向同级的 EditPayParameter）
        /// </summary>
        public static string WebApiSetConfig = "/../EditPayParameter";

        /// <summary>
        /// 设置参数的请求内容前缀
        /// </summary>
        public static string WebApiSetConfigData = "Code=";
    }
}
