using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝授权
    /// </summary>
    public class FrmAuth : Form
    {
        private Button btn_close;

        public FrmAuth()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btn_close = new Button();
            this.SuspendLayout();
            this.btn_close.DialogResult = DialogResult.Cancel;
            this.btn_close.Location = new Point(240, 70);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(75, 28);
            this.btn_close.Text = "关闭";
            this.CancelButton = this.btn_close;
            this.ClientSize = new Size(340, 110);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAuth";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "支付宝授权";
            this.ResumeLayout(false);
        }
    }
}
