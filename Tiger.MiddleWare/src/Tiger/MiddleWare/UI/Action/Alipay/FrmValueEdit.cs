using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// A dialog that edits one text value and hands it back on OK (the image and map choosers).
    /// </summary>
    public class FrmValueEdit : Form
    {
        protected TextBox tb_value;
        private Button btn_ok;
        private Button btn_cancel;

        protected FrmValueEdit(string title, string value)
        {
            InitializeComponent();
            this.Text = title;
            this.tb_value.Text = value;
        }

        /// <summary>
        /// The edited value without surrounding blanks.
        /// </summary>
        protected string Value
        {
            get { return tb_value.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.tb_value = new TextBox();
            this.btn_ok = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.tb_value.Location = new System.Drawing.Point(20, 20);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new Size(300, 40);
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(150, 70);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 28);
            this.btn_ok.Text = "确定";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(240, 70);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 28);
            this.btn_cancel.Text = "取消";
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(340, 110);
            this.Controls.Add(this.tb_value);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
