using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 显示消息工具类
    /// </summary>
    public class ShowMessageHelper
    {
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="text">消息内容</param>
        public void Show(string text)
        {
            // Returns at once; the window stays open until the user closes it.
            new FrmShowMessage(text).Show();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">消息内容</param>
        public void Show(string title, string text)
        {
            new FrmShowMessage(title, text).Show();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">消息内容</param>
        /// <param name="clostTime">自动关闭时间（秒）</param>
        public void Show(string title, string text, int clostTime)
        {
            // Runs on a new thread so the caller returns at once. The window is created, shown and
            // closed on that thread, which runs its own message loop.
            Thread th = new Thread(() =>
            {
                var frm = new FrmShowMessage(title, text);
                frm.Shown += async (s, e) =>
                {
                    // Converts seconds to milliseconds for Task.Delay, so 3 becomes 3000. A negative
                    // clostTime makes Task.Delay throw, so the window is never closed.
                    await Task.Delay(clostTime * 1000);
                    frm.Close();
                };
                Application.Run(frm);
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="text">消息内容</param>
        public void ShowDialog(string text)
        {
            // Blocks the calling thread until the user closes the window.
            new FrmShowMessage(text).ShowDialog();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">消息内容</param>
        public void ShowDialog(string title, string text)
        {
            new FrmShowMessage(title, text).ShowDialog();
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">消息内容</param>
        /// <param name="clostTime">自动关闭时间（秒）</param>
        public void ShowDialog(string title, string text, int clostTime)
        {
            // Same steps as the timed Show overload. Because the form is shown on a new
            // thread, the caller is not blocked here either.
            Thread th = new Thread(() =>
            {
                var frm = new FrmShowMessage(title, text);
                frm.Shown += async (s, e) =>
                {
                    await Task.Delay(clostTime * 1000);
                    frm.Close();
                };
                Application.Run(frm);
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }
    }
}
