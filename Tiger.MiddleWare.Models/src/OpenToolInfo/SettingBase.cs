namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class SettingBase
    {
        /// <summary>
        /// 中间件地址
        /// </summary>
        [OpenAction("zjj_url","中间件地址",1,false)]
        public string MiddleWareUrl { get; set; }

        /// <summary>
        /// 是否分店开通
        /// </summary>
        [OpenAction("zjj_url", "中间件地址", 1, false)]
        public bool IsOpenBranch { get; set; }

        /// <summary>
        /// 中间件外网地址
        /// </summary>
        [OpenAction("zjj_url", "中间件外网地址", 1, true)]
        public string BranchMiddleWareUrl { get; set; }

        /// <summary>
        /// 读取程序配置(appSettings)的值; null when the key is not set
        /// </summary>
        /// <param name="key">配置键</param>
        protected static string GetConfigValue(string key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }
    }
}
