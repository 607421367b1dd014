using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 数据库升级时传给升级脚本的中间件参数（全局对象未建好时为空）。
        /// </summary>
        protected MiddleWareArgs GlobalDbArgs
        {
            get { return GlobalHelper._Global == null ? null : GlobalHelper._Global._MiddleWareArgs; }
        }
    }
}
