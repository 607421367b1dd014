namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 组件设置：按名称读系统参数
    /// </summary>
    public class ComponentSettings
    {
        private readonly GlobalHelper _global;

        /// <summary>
        /// 按全局对象建立
        /// </summary>
        public ComponentSettings(GlobalHelper global)
        {
            _global = global;
        }

        /// <summary>
        /// 设置值；未设置时为 defaultValue
        /// </summary>
        public string GetOrDefault(string key, string defaultValue)
        {
            return _global.GetSysOptionValue(key, defaultValue);
        }
    }
}
