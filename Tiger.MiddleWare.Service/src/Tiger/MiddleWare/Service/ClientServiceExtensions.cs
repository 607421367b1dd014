using ObmeNia.Service;

using Tiger.MiddleWare.Service.BLL.Communication;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 手机APP数据服务上的会话/签名验证：交给通讯代理 AgenHelper 的同名检查。
    /// </summary>
    public static class ClientServiceExtensions
    {
        /// <summary>
        /// 验证会话；返回 AgenHelper 的检查结果
        /// </summary>
        public static TigerResult verifySession(this ClientService service, TigerResult result, VerifySession session)
        {
            return AgenHelper.Instance.VerifySession(session);
        }

        /// <summary>
        /// 设置签名信息；返回 AgenHelper 的检查结果
        /// </summary>
        public static TigerResult VerifySign(this ClientService service, TigerResult result, TempVerifysignEntity model)
        {
            return AgenHelper.Instance.SetVerifysign(model);
        }
    }
}
