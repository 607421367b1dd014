using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 当前版本信息：显示更新说明
    /// </summary>
    public class FrmCurrentVersionInfo : FrmNewBase
    {
        public FrmCurrentVersionInfo(string title)
        {
            RichTextBox tb_info = new RichTextBox();
            tb_info.Dock = DockStyle.Fill;
            tb_info.ReadOnly = true;
            tb_info.Text = GlobalHelper.GetCurrentVersionInfo();
            this.Controls.Add(tb_info);
            this.Controls.SetChildIndex(tb_info, 0);
            this.BtnCloseVisible = true;
            this.ClientSize = new Size(500, 400);
            this.Text = title;
            this.TsbVisible = true;
        }
    }
}
