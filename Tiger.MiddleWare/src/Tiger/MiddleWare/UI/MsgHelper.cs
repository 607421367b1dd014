namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public static class MsgHelper
    {
        /// <summary>
        /// 显示提示信息
        /// </summary>
        public static void ShowInfo(string text)
        {
            MessageBox.Show(text);
        }
    }
}
