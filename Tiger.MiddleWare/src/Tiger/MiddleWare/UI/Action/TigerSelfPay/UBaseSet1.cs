using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    /// <summary>
    /// 纯自助机基本设定：自助设置值的读取与保存
    /// </summary>
    public class UBaseSet1 : UserControl
    {
        private Label label1;
        private TextBox tb_setting;
        private Button btn_enter;

        public UBaseSet1()
        {
            InitializeComponent();
            string tsp = "";
            string message = "";
            if (TigerSelfPayHelper._scbHelper.GetDatabaseTigerSelfPayInfo(ref tsp, ref message))
            {
                tb_setting.Text = tsp;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            string message = "";
            if (TigerSelfPayHelper._scbHelper.SaveTigerMobilePaySetting(tb_setting.Text.Trim(), ref message))
            {
                this.FindForm().DialogResult = DialogResult.OK;
            }
            MessageBox.Show(message);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tb_setting = new TextBox();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Text = "自助设置：";
            this.tb_setting.Location = new Point(105, 20);
            this.tb_setting.Name = "tb_setting";
            this.tb_setting.Size = new Size(300, 21);
            this.btn_enter.Location = new Point(330, 55);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(75, 23);
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_setting);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet1";
            this.Size = new Size(450, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
