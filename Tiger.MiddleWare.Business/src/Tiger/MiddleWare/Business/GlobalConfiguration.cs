namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 全局配置：各组件的设置取自系统参数
    /// </summary>
    public class GlobalConfiguration
    {
        /// <summary>
        /// 按全局对象建立
        /// </summary>
        public GlobalConfiguration(GlobalHelper global)
        {
            ComponentSettings = new ComponentSettings(global);
        }

        /// <summary>
        /// 组件设置
        /// </summary>
        public ComponentSettings ComponentSettings { get; private set; }
    }
}
