/*
 * Shows and saves the OkPay settings in a Windows Forms user control. The constructor reads the
 * stored settings through OkPayHelper and copies them into the text boxes. The save button takes
 * both middleware addresses from system options, not from the two read-only address boxes. The
 * branch checkbox controls whether the branch-selection button is enabled and whether the branch
 * address is checked at save time. A successful save sets the hosting form's DialogResult to OK.
 */
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.UI.Action;
using Tiger.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.OkPay
{
    public class OkPaySet : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label23;
        private CheckBox cb_OpenBranch;
        private Button btn_selectBranch;
        private Label label9;
        private TextBox tb_submitUrl;
        private Label label15;
        private TextBox tb_data_key;
        private Label label12;
        private TextBox tb_mch_id;
        private Button btn_enter;
        private Label label3;
        private Label label24;
        private Label label25;
        private TextBox tb_client_no;
        private Label label4;
        /// <summary>
        /// InitializeComponent disables this box, so it only displays the stored address.
        /// btn_enter_Click compares it with the system option but never saves its text.
        /// </summary>
        private MaskedTextBox tb_MiddleWareUrl;
        private Label label1;
        private Label label7;
        private Label label8;
        private Label label13;
        private MaskedTextBox tb_BranchMidderWareUrl;

        public OkPaySet()
        {
            InitializeComponent();

            string error = "";

            try
            {
                OkpaySettingInfo setting;

                if (OkPayHelper._OkPayHelper.GetDatabaseSettingInfo(out setting, ref error))
                {
                    // Fields are copied only when the stored record has a middleware address or a
                    // client key. Otherwise the boxes keep their designer values.
                    if (!string.IsNullOrEmpty(setting.MiddleWareUrl) || !string.IsNullOrEmpty(setting.ClientKey))
                    {
                        cb_OpenBranch.Checked = setting.IsOpenBranch;

                        tb_data_key.Text = setting.ClientKey;
                        tb_client_no.Text = setting.ClientNo;
                        tb_mch_id.Text = setting.MerchantId;
                        tb_submitUrl.Text = setting.PayMainUrl;

                        if (!string.IsNullOrEmpty(setting.MiddleWareUrl))
                        { tb_MiddleWareUrl.Text = setting.MiddleWareUrl; }

                        if (!string.IsNullOrEmpty(setting.BranchMiddleWareUrl))
                        { tb_BranchMidderWareUrl.Text = setting.BranchMiddleWareUrl; }
                    }

                    // This runs whether or not the fields were filled, so the branch button always
                    // follows the stored flag. Setting Checked raises CheckedChanged only when the
                    // value changes, hence the explicit Enabled.
                    cb_OpenBranch.Checked = setting.IsOpenBranch;
                    btn_selectBranch.Enabled = setting.IsOpenBranch;
                }
                else
                {
                    MessageBox.Show(error);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("载入配置异常," + ex.ToString());
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                string midderWareUrl_Setting = GlobalHelper._Global.GetSysOptionValue("OkPayMidderWareUrl", "");
                string branchMiddleWareUrl_Setting = GlobalHelper._Global.GetSysOptionValue("OkPayBranchMiddleWareUrl", "");

                if (string.IsNullOrEmpty(midderWareUrl_Setting))
                {
                    MessageBox.Show("配置中间件地址不能为空.");
                    return;
                }

                // An empty box passes, since any string contains the empty string. A mismatch only
                // prompts, and answering Yes saves the system option value rather than the box
                // text.
                if (!midderWareUrl_Setting.Contains(tb_MiddleWareUrl.Text))
                {
                    if (MessageBox.Show("当前配置中间件地址：" + midderWareUrl_Setting + ",是否继续编辑", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The branch address is required only when branch mode is on.
                if (cb_OpenBranch.Checked)
                {
                    if (string.IsNullOrEmpty(branchMiddleWareUrl_Setting))
                    {
                        MessageBox.Show("配置分公司中间件地址不能为空.");
                        return;
                    }

                    if (!branchMiddleWareUrl_Setting.Contains(tb_BranchMidderWareUrl.Text))
                    {
                        if (MessageBox.Show("当前配置分公司中间件地址：" + branchMiddleWareUrl_Setting + ",是否继续编辑", "确认", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                branchMiddleWareUrl_Setting = branchMiddleWareUrl_Setting.Replace("api/", "");
                midderWareUrl_Setting = midderWareUrl_Setting.Replace("api/", "");


                OkpaySettingInfo info = new OkpaySettingInfo
                {
                    BranchMiddleWareUrl = branchMiddleWareUrl_Setting + "api/",
                    MiddleWareUrl = midderWareUrl_Setting + "api/",
                    IsOpenBranch = cb_OpenBranch.Checked,
                    ClientNo = tb_client_no.Text,
                    ClientKey = tb_data_key.Text,
                    MerchantId = tb_mch_id.Text,
                    PayMainUrl = tb_submitUrl.Text
                };

                string message = "";


                if (OkPayHelper._OkPayHelper.SaveSetting(info, ref message))
                {
                    // On a modal host form, setting DialogResult closes it. The message is shown
                    // whether or not the save succeeded.
                    this.FindForm().DialogResult = DialogResult.OK;
                }

                MessageBox.Show(message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the branch button usable only while branch mode is on.
            btn_selectBranch.Enabled = cb_OpenBranch.Checked;
        }

        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            if (cb_OpenBranch.Checked)
            {
                // Opens the branch download form modally for the OkPay tool type, so this method
                // waits until that form closes.
                FrmBranchDownData frm = new FrmBranchDownData(OpenToolType.华联OK支付);

                frm.StartPosition = FormStartPosition.CenterScreen;

                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Both address boxes and the branch button start disabled, and the
        /// constructor then enables the button from the stored flag.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label23 = new Label();
            this.cb_OpenBranch = new CheckBox();
            this.btn_selectBranch = new Button();
            this.label9 = new Label();
            this.tb_submitUrl = new TextBox();
            this.label15 = new Label();
            this.tb_data_key = new TextBox();
            this.label12 = new Label();
            this.tb_mch_id = new TextBox();
            this.btn_enter = new Button();
            this.label3 = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.tb_client_no = new TextBox();
            this.label4 = new Label();
            this.tb_MiddleWareUrl = new MaskedTextBox();
            this.label1 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label13 = new Label();
            this.tb_BranchMidderWareUrl = new MaskedTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tb_BranchMidderWareUrl);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.cb_OpenBranch);
            this.groupBox1.Controls.Add(this.btn_selectBranch);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.ForeColor = SystemColors.ControlText;
            this.groupBox1.Location = new Point(9, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(830, 117);
            this.groupBox1.TabIndex = 160;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // label23
            // 
            this.label23.ForeColor = Color.Black;
            this.label23.Location = new Point(250, 86);
            this.label23.Name = "label23";
            this.label23.Size = new Size(210, 17);
            this.label23.TabIndex = 37;
            this.label23.Text = "";
            // 
            // cb_OpenBranch
            // 
            this.cb_OpenBranch.AutoSize = true;
            this.cb_OpenBranch.ForeColor = Color.Black;
            this.cb_OpenBranch.Location = new Point(101, 28);
            this.cb_OpenBranch.Name = "cb_OpenBranch";
            this.cb_OpenBranch.Size = new Size(228, 16);
            this.cb_OpenBranch.TabIndex = 2;
            this.cb_OpenBranch.Text = "";
            this.cb_OpenBranch.UseVisualStyleBackColor = true;
            this.cb_OpenBranch.CheckedChanged += new EventHandler(this.cb_OpenBranch_CheckedChanged);
            // 
            // btn_selectBranch
            // 
            this.btn_selectBranch.Enabled = false;
            this.btn_selectBranch.Location = new Point(101, 81);
            this.btn_selectBranch.Name = "btn_selectBranch";
            this.btn_selectBranch.Size = new Size(143, 23);
            this.btn_selectBranch.TabIndex = 36;
            this.btn_selectBranch.Text = "";
            this.btn_selectBranch.UseVisualStyleBackColor = true;
            this.btn_selectBranch.Click += new EventHandler(this.btn_selectBranch_Click);
            // 
            // label9
            // 
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(342, 29);
            this.label9.Name = "label9";
            this.label9.Size = new Size(210, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = "";
            // 
            // tb_submitUrl
            // 
            this.tb_submitUrl.Location = new Point(112, 264);
            this.tb_submitUrl.Name = "tb_submitUrl";
            this.tb_submitUrl.Size = new Size(254, 21);
            this.tb_submitUrl.TabIndex = 150;
            this.tb_submitUrl.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(8, 267);
            this.label15.Name = "label15";
            this.label15.Size = new Size(101, 12);
            this.label15.TabIndex = 149;
            this.label15.Text = "";
            // 
            // tb_data_key
            // 
            this.tb_data_key.Location = new Point(112, 236);
            this.tb_data_key.Name = "tb_data_key";
            this.tb_data_key.Size = new Size(254, 21);
            this.tb_data_key.TabIndex = 148;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(58, 239);
            this.label12.Name = "label12";
            this.label12.Size = new Size(47, 12);
            this.label12.TabIndex = 147;
            this.label12.Text = "";
            // 
            // tb_mch_id
            // 
            this.tb_mch_id.Location = new Point(112, 173);
            this.tb_mch_id.Name = "tb_mch_id";
            this.tb_mch_id.Size = new Size(254, 21);
            this.tb_mch_id.TabIndex = 138;
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = SystemColors.WindowText;
            this.btn_enter.Location = new Point(351, 321);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(118, 40);
            this.btn_enter.TabIndex = 137;
            this.btn_enter.Text = "";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(52, 176);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 136;
            this.label3.Text = "";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(371, 177);
            this.label24.Name = "label24";
            this.label24.Size = new Size(35, 12);
            this.label24.TabIndex = 163;
            this.label24.Text = "";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = Color.Black;
            this.label25.Location = new Point(371, 233);
            this.label25.Name = "label25";
            this.label25.Size = new Size(35, 12);
            this.label25.TabIndex = 164;
            this.label25.Text = "";
            // 
            // tb_client_no
            // 
            this.tb_client_no.Location = new Point(112, 206);
            this.tb_client_no.Name = "tb_client_no";
            this.tb_client_no.Size = new Size(254, 21);
            this.tb_client_no.TabIndex = 167;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(61, 209);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 166;
            this.label4.Text = "";
            // 
            // tb_MiddleWareUrl
            // 
            this.tb_MiddleWareUrl.Enabled = false;
            this.tb_MiddleWareUrl.Location = new Point(110, 13);
            this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
            this.tb_MiddleWareUrl.Size = new Size(196, 21);
            this.tb_MiddleWareUrl.TabIndex = 174;
            this.tb_MiddleWareUrl.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 172;
            this.label1.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(312, 17);
            this.label7.Name = "label7";
            this.label7.Size = new Size(383, 12);
            this.label7.TabIndex = 173;
            this.label7.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(301, 55);
            this.label8.Name = "label8";
            this.label8.Size = new Size(407, 12);
            this.label8.TabIndex = 106;
            this.label8.Text = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 55);
            this.label13.Name = "label13";
            this.label13.Size = new Size(89, 12);
            this.label13.TabIndex = 104;
            this.label13.Text = "";
            // 
            // tb_BranchMidderWareUrl
            // 
            this.tb_BranchMidderWareUrl.Enabled = false;
            this.tb_BranchMidderWareUrl.Location = new Point(101, 52);
            this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
            this.tb_BranchMidderWareUrl.Size = new Size(194, 21);
            this.tb_BranchMidderWareUrl.TabIndex = 105;
            this.tb_BranchMidderWareUrl.Text = "";
            // 
            // OkPaySet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tb_MiddleWareUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_client_no);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tb_submitUrl);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tb_data_key);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb_mch_id);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.label3);
            this.Name = "OkPaySet";
            this.Size = new Size(897, 484);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
