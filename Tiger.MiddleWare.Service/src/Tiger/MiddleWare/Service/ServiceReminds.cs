using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务提示文字（升级、授权、停用检查未通过时返回给终端）
    /// </summary>
    public static class ServiceReminds
    {
        /// <summary>
        /// 服务需要升级
        /// </summary>
        public const string RemindMustUpGrade = "服务需要升级后才能使用";

        /// <summary>
        /// 授权检查未通过
        /// </summary>
        public const string RemindRightCheckError = "服务未注册授权";

        /// <summary>
        /// 服务权限已停用
        /// </summary>
        public const string RemindStopRights = "服务权限已被停用";

        /// <summary>
        /// 软件未注册，不允许使用
        /// </summary>
        public const string RemindNoRegeditUse = ProductUtility.MsgNoRegedit;
    }
}
