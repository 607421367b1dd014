using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 设置锁：输入锁定密码后才能打开系统设置
    /// </summary>
    public class FrmSettingLock : FrmNewBase
    {
        private TextBox tb_pass;
        private Button btn_enter;

        public FrmSettingLock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts only the saved lock password; a match lets settings open without asking again.
        /// </summary>
        private void btn_enter_Click(object sender, EventArgs e)
        {
            if (tb_pass.Text != GlobalHelper.GetLockPass())
            {
                MessageBox.Show("密码错误");
                return;
            }
            GlobalHelper.isOpenSetting = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.tb_pass = new TextBox();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.tb_pass.Location = new Point(20, 50);
            this.tb_pass.Name = "tb_pass";
            this.tb_pass.PasswordChar = '*';
            this.tb_pass.Size = new Size(180, 21);
            this.btn_enter.Location = new Point(210, 49);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(70, 23);
            this.btn_enter.Text = "确定(&O)";
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.AcceptButton = this.btn_enter;
            this.BtnCloseVisible = true;
            this.ClientSize = new Size(300, 100);
            this.Controls.Add(this.tb_pass);
            this.Controls.Add(this.btn_enter);
            this.Name = "FrmSettingLock";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请输入设置密码";
            this.TsbVisible = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
