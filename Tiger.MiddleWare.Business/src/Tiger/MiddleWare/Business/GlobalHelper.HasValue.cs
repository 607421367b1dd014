namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        /// <summary>
        /// 系统参数是否有值（参数不存在或为空时为 false）。
        /// </summary>
        /// <param name="systemID">系统参数关键字</param>
        /// <param name="category">参数分类（如“在线参数”），只作说明，查询只按关键字</param>
        public bool HasValue(string systemID, string category)
        {
            return !string.IsNullOrEmpty(GetSysOptionValue(systemID, ""));
        }
    }
}
