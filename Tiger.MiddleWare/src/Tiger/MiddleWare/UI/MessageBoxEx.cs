using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// 显示错误信息
        /// </summary>
        public static void ShowErrorBox(string text)
        {
            System.Windows.Forms.MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
