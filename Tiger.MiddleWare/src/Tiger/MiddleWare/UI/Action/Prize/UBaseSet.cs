using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Prize
{
    /// <summary>
    /// 前台随机中奖基础设置：抽奖地址与分支机构地址
    /// </summary>
    public class UBaseSet : UserControl
    {
        private Label label1;
        private TextBox tb_url;
        private CheckBox cb_branch_open;
        private Label label2;
        private TextBox tb_branch_url;
        private Button btn_enter;

        public UBaseSet()
        {
            InitializeComponent();
            string url = "";
            string branch_url = "";
            string message = "";
            if (PrizeHelper._prizeHelper.GetDatabasePrizeInfo(ref url, ref branch_url, ref message))
            {
                tb_url.Text = url;
                tb_branch_url.Text = branch_url;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            string message = "";
            if (PrizeHelper._prizeHelper.SavePrizeSetting(tb_url.Text.Trim(), cb_branch_open.Checked, tb_branch_url.Text.Trim(), ref message))
            {
                this.FindForm().DialogResult = DialogResult.OK;
            }
            MessageBox.Show(message);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tb_url = new TextBox();
            this.cb_branch_open = new CheckBox();
            this.label2 = new Label();
            this.tb_branch_url = new TextBox();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Text = "抽奖地址：";
            this.tb_url.Location = new Point(115, 20);
            this.tb_url.Name = "tb_url";
            this.tb_url.Size = new Size(360, 21);
            this.cb_branch_open.Location = new Point(115, 50);
            this.cb_branch_open.Name = "cb_branch_open";
            this.cb_branch_open.Size = new Size(200, 16);
            this.cb_branch_open.Text = "开启分支机构";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 78);
            this.label2.Text = "分支机构地址：";
            this.tb_branch_url.Location = new Point(115, 75);
            this.tb_branch_url.Name = "tb_branch_url";
            this.tb_branch_url.Size = new Size(360, 21);
            this.btn_enter.Location = new Point(400, 110);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(75, 23);
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_url);
            this.Controls.Add(this.cb_branch_open);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_branch_url);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet";
            this.Size = new Size(500, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
