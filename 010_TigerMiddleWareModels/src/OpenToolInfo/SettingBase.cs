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
    }
}
