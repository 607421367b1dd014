namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务实例创建时的加载钩子（MiddleWareBase 构造时调用）。每次调用都新建服务实例，
    /// 所需的全局对象由 MiddleWareController 在打开服务前建好，这里没有要准备的内容。
    /// </summary>
    public static class WebServiceLoader
    {
        /// <summary>
        /// 服务实例加载
        /// </summary>
        public static void Init(MiddleWareBase service)
        {
        }
    }
}
