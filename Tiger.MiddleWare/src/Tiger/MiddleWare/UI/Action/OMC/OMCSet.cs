using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.OMC
{
    /// <summary>
    /// OMC基础设置：注册号
    /// </summary>
    public class OMCSet : UserControl
    {
        private Label label1;
        private TextBox tb_register_no;
        private Button btn_enter;

        public OMCSet()
        {
            InitializeComponent();
            string omc_register_no;
            string message = "";
            if (OMCHelper._OMCHelper.GetDatabaseSettingInfo(out omc_register_no, ref message))
            {
                tb_register_no.Text = omc_register_no;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            string message;
            if (OMCHelper._OMCHelper.SaveSetting(tb_register_no.Text.Trim(), out message))
            {
                MessageBox.Show("保存成功");
                this.FindForm().DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tb_register_no = new TextBox();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Text = "OMC注册号：";
            this.tb_register_no.Location = new Point(105, 20);
            this.tb_register_no.Name = "tb_register_no";
            this.tb_register_no.Size = new Size(300, 21);
            this.btn_enter.Location = new Point(330, 55);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(75, 23);
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_register_no);
            this.Controls.Add(this.btn_enter);
            this.Name = "OMCSet";
            this.Size = new Size(450, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
