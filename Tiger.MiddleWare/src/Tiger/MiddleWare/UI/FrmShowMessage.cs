using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 消息窗口：标题和可滚动的消息内容
    /// </summary>
    public class FrmShowMessage : FrmNewBase
    {
        public FrmShowMessage(string text) : this("提示", text)
        {
        }

        public FrmShowMessage(string title, string text)
        {
            RichTextBox tb_message = new RichTextBox();
            tb_message.Dock = DockStyle.Fill;
            tb_message.ReadOnly = true;
            tb_message.Text = text;
            this.Controls.Add(tb_message);
            this.Controls.SetChildIndex(tb_message, 0);
            this.BtnCloseVisible = true;
            this.ClientSize = new Size(500, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
            this.TsbVisible = true;
        }
    }
}
