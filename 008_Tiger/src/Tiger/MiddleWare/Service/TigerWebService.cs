namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 中间件WebService服务类（根地址 / 上的 IMiddleWare 服务），全部操作由 MiddleWareBase 实现。
    /// </summary>
    public class TigerWebService : MiddleWareBase
    {
    }
}
