namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        /// <summary>
        /// 组件配置（读系统参数）
        /// </summary>
        public GlobalConfiguration Configuration
        {
            get { return new GlobalConfiguration(this); }
        }

        /// <summary>
        /// 读分组配置项：系统参数 "分组/名称"，未设置时为空字符串
        /// </summary>
        public string ReadConfig(string section, string key)
        {
            return GetSysOptionValue(section + "/" + key, "");
        }
    }
}
