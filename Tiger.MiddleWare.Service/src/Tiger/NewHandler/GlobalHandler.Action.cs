using Tiger.NewHandler.Tools;

namespace Tiger.NewHandler
{
    public static partial class GlobalHandler
    {
        /// <summary>
        /// 获取促销活动自定义信息: the server's text for the action of the Tiger number, from the
        /// address of the system option tiger_action_url; the reason when no address is set.
        /// </summary>
        public static string GetAction(string tigerNo, string actionName)
        {
            string message = "";
            return HandlerRequest.Post("tiger_action_url", "GetAction", new { tigerNo, actionName }, ref message) ?? message;
        }
    }
}
