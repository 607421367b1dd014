using Tiger.MiddleWare.Service.BLL.WebServer;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// OMC 终端登记
    /// </summary>
    public static class MiddleWareAppHook
    {
        /// <summary>
        /// 注销 identity 对应的 OMC 终端会话，使其占用的授权路数释放
        /// </summary>
        public static void DeleteOMCRegisterInfo(Tiger.MiddleWare.Business.GlobalHelper global, string identity)
        {
            OMCSessionManager.Instance.RemoveSession(identity);
        }
    }
}
