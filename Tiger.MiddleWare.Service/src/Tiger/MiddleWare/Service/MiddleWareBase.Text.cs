namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 并发数受限时的提示文字。
        /// </summary>
        private const string 并发数已经被限制_请稍后再试 = "并发数已经被限制，请稍后再试";

        /// <summary>
        /// 按编号取提示文字（与 Business.GlobalHelper.GetStringById 一样查字符串表）。
        /// </summary>
        internal static string GetLanguageMessageByID(int id)
        {
            return ResourceLoader.LocalizedText.HoWxXgoKb(id);
        }
    }
}
