using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 授权确认：OK goes on to the authorisation window.
    /// </summary>
    public class FrmAuthConfirm : Form
    {
        private Label lab_message;
        private Button btn_ok;
        private Button btn_cancel;

        public FrmAuthConfirm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lab_message = new Label();
            this.btn_ok = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.lab_message.Location = new Point(20, 20);
            this.lab_message.Name = "lab_message";
            this.lab_message.Size = new Size(300, 40);
            this.lab_message.Text = "是否进行支付宝授权？";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(150, 70);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 28);
            this.btn_ok.Text = "确定";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(240, 70);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 28);
            this.btn_cancel.Text = "取消";
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(340, 110);
            this.Controls.Add(this.lab_message);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmAuthConfirm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "支付宝授权";
            this.ResumeLayout(false);
        }
    }
}
