using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 处理中遮罩：FrmNewBase 在后台处理时显示，处理完关闭
    /// </summary>
    public class ProcessBar : Form
    {
        public ProcessBar()
        {
            ProgressBar bar = new ProgressBar();
            bar.Dock = DockStyle.Fill;
            bar.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(bar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ProcessBar";
            this.ShowInTaskbar = false;
            this.Size = new Size(200, 24);
        }
    }
}
