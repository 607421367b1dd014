using ObmeNia.Service.Utility;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 监控接口的身份验证：identity 是手机APP登录会话的标识（ObmeNia.Service 的 SessionManager）。
    /// </summary>
    public static class AccountIdentityHelper
    {
        /// <summary>
        /// 会话有效时返回 true（并刷新会话活动时间）
        /// </summary>
        public static bool DoIdentity(string userId, string identity)
        {
            if (string.IsNullOrEmpty(identity))
            {
                return false;
            }
            return SessionManager.Instance.VerifySession(identity) == VerifyType.Success;
        }

        /// <summary>
        /// 未指定操作员时的操作员号：空字符串，即不按操作员筛选
        /// </summary>
        public static string GetUserNoCid()
        {
            return "";
        }
    }
}
