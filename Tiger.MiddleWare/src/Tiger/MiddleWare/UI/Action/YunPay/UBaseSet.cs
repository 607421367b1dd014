/*
 * Edits and saves the payment settings in a WinForms control. The constructor reads the stored
 * settings through YunPayHelper, fills the text boxes and picks the normal or special tab. Save
 * reads both middleware URLs from system options and asks the user to confirm when they differ
 * from the displayed ones. It then checks the fields needed by the selected tab, may register a
 * long merchant id, builds a YunPaySettingInfo and saves it. The branch checkbox enables a button
 * that opens a branch picker dialog, and the certificate button copies a chosen .pfx file into a
 * Cert folder.
 */
using System;
using System.Windows.Forms;
namespace Tiger.MiddleWare.UI.Action.YunPay
{
	/// <summary>
	/// 云闪付参数设定
	/// </summary>
	public class UBaseSet : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox cb_OpenBranch;
        private System.Windows.Forms.Button btn_selectBranch;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btn_enter;
        private System.Windows.Forms.TabPage tab_special;
        private System.Windows.Forms.TabPage tab_normal;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TextBox tb_MerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_MerId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_SubMerAbbr;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tb_SubMerName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_SubMerId;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_SignCertPath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb_SignCertPwd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btn_findSignCertPath;
        private System.Windows.Forms.TextBox tb_yunPayUrl;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tb_AccInsCode;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tb_MerCatCode;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.MaskedTextBox tb_MiddleWareUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MaskedTextBox tb_BranchMidderWareUrl;

        public UBaseSet()
		{
			// InitializeComponent must run first, because every control touched below is created
			// there.
			this.InitializeComponent();
			try
			{
                // The special tab starts detached from the tab control. It is shown again only
                // when a loaded setting has a stored AccessType other than "10001".
                tabControl1.Controls.Remove(tab_special);
                Tiger.MiddleWare.Models.OpenToolInfo.YunPaySettingInfo tmp;
                string errMsg = "";
                // Fields are filled only when the helper reports success; otherwise the control
                // keeps its designer defaults.
                if (YunPayHelper._YunPayHelper.GetDatabaseYunPayInfo(out tmp, ref errMsg))
                {
                    // Without a stored MiddleWareUrl none of the text fields are filled, but the
                    // branch flag below is still applied.
                    if (!string.IsNullOrEmpty(tmp.MiddleWareUrl))
                    {
                        tb_AccInsCode.Text = tmp.AccInsCode;
                        tb_MerCatCode.Text = tmp.MerCatCode;
                        tb_MerId.Text = tmp.MerId;
                        tb_MerName.Text = tmp.MerName;
                        tb_SignCertPath.Text = tmp.SignCertPath;
                        tb_SignCertPwd.Text = tmp.SignCertPwd;
                        tb_SubMerAbbr.Text = tmp.SubMerAbbr;
                        tb_SubMerId.Text = tmp.SubMerId;
                        tb_SubMerName.Text = tmp.SubMerName;
                        // An empty stored URL leaves the text box as it is instead of overwriting
                        // it.
                        if (!string.IsNullOrEmpty(tmp.YunPayUrl))
                        {
                            tb_yunPayUrl.Text = tmp.YunPayUrl;
                        }
                        // "10001" selects the normal tab; any other stored value selects the
                        // special tab, and with none stored it stays detached. Saving writes back
                        // "10001" or "1000" from the selected tab.
                        if (tmp.AccessType == "10001")
                        {
                            tabControl1.SelectedTab = tab_normal;
                        }
                        else
                        {
                            // The Contains check keeps the page from being added to the tab
                            // control twice.
                            if (!string.IsNullOrEmpty(tmp.AccessType) && !tabControl1.Controls.Contains(tab_special))
                            {
                                tabControl1.Controls.Add(tab_special);
                            }
                            tabControl1.SelectedTab = tab_special;
                        }
                        tb_MiddleWareUrl.Text = tmp.MiddleWareUrl;
                        if (!string.IsNullOrEmpty(tmp.BranchMiddleWareUrl))
                        {
                            tb_BranchMidderWareUrl.Text = tmp.BranchMiddleWareUrl;
                        }
                    }
                    // Setting Checked raises CheckedChanged only when the value changes, so the
                    // button state is also set directly here to cover the unchanged case.
                    cb_OpenBranch.Checked = tmp.IsOpenBranch;
                    btn_selectBranch.Enabled = tmp.IsOpenBranch;
                }
               
            }
            catch(Exception ex)
            {
                // The whole exception text is shown, and any fields assigned before the failure
                // stay filled.
                MessageBox.Show("读取设置失败:" + ex.ToString());
            }

            
		}

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Builds the layout with both tab pages attached; the constructor then detaches the
		/// special page.
		/// </summary>
		private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cb_OpenBranch = new System.Windows.Forms.CheckBox();
            this.btn_selectBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_enter = new System.Windows.Forms.Button();
            this.tab_special = new System.Windows.Forms.TabPage();
            this.tb_MerCatCode = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tb_AccInsCode = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tb_SubMerAbbr = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_SubMerName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_SubMerId = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tab_normal = new System.Windows.Forms.TabPage();
            this.tb_MerName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_MerId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tb_SignCertPath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_SignCertPwd = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btn_findSignCertPath = new System.Windows.Forms.Button();
            this.tb_yunPayUrl = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tb_MiddleWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_BranchMidderWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1.SuspendLayout();
            this.tab_special.SuspendLayout();
            this.tab_normal.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tb_BranchMidderWareUrl);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.cb_OpenBranch);
            this.groupBox1.Controls.Add(this.btn_selectBranch);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(30, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(891, 130);
            this.groupBox1.TabIndex = 95;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "微信参数";
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.Color.Blue;
            this.label22.Location = new System.Drawing.Point(259, 97);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(210, 17);
            this.label22.TabIndex = 35;
            this.label22.Text = "接入类型10001为普通，1000为特殊";
            // 
            // cb_OpenBranch
            // 
            this.cb_OpenBranch.AutoSize = true;
            this.cb_OpenBranch.Location = new System.Drawing.Point(110, 27);
            this.cb_OpenBranch.Name = "cb_OpenBranch";
            this.cb_OpenBranch.Size = new System.Drawing.Size(228, 16);
            this.cb_OpenBranch.TabIndex = 2;
            this.cb_OpenBranch.Text = "启用分店配置（开启后支付宝后台会重启）";
            this.cb_OpenBranch.UseVisualStyleBackColor = true;
            this.cb_OpenBranch.CheckedChanged += new System.EventHandler(this.cb_OpenBranch_CheckedChanged);
            // 
            // btn_selectBranch
            // 
            this.btn_selectBranch.Enabled = false;
            this.btn_selectBranch.Location = new System.Drawing.Point(108, 91);
            this.btn_selectBranch.Name = "btn_selectBranch";
            this.btn_selectBranch.Size = new System.Drawing.Size(145, 23);
            this.btn_selectBranch.TabIndex = 34;
            this.btn_selectBranch.Text = "选择启用分店";
            this.btn_selectBranch.UseVisualStyleBackColor = true;
            this.btn_selectBranch.Click += new System.EventHandler(this.btn_selectBranch_Click);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(338, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(237, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = ",请保留此前的网址地址，如：http://*.shop.example";
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(386, 452);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(118, 40);
            this.btn_enter.TabIndex = 92;
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // tab_special
            // 
            this.tab_special.BackColor = System.Drawing.Color.White;
            this.tab_special.Controls.Add(this.tb_MerCatCode);
            this.tab_special.Controls.Add(this.label23);
            this.tab_special.Controls.Add(this.tb_AccInsCode);
            this.tab_special.Controls.Add(this.label21);
            this.tab_special.Controls.Add(this.tb_SubMerAbbr);
            this.tab_special.Controls.Add(this.label11);
            this.tab_special.Controls.Add(this.tb_SubMerName);
            this.tab_special.Controls.Add(this.label5);
            this.tab_special.Controls.Add(this.tb_SubMerId);
            this.tab_special.Controls.Add(this.label6);
            this.tab_special.Location = new System.Drawing.Point(4, 34);
            this.tab_special.Name = "tab_special";
            this.tab_special.Padding = new System.Windows.Forms.Padding(3);
            this.tab_special.Size = new System.Drawing.Size(887, 147);
            this.tab_special.TabIndex = 1;
            this.tab_special.Text = "特殊参数";
            // 
            // tb_MerCatCode
            // 
            this.tb_MerCatCode.Location = new System.Drawing.Point(108, 120);
            this.tb_MerCatCode.Name = "tb_MerCatCode";
            this.tb_MerCatCode.Size = new System.Drawing.Size(252, 21);
            this.tb_MerCatCode.TabIndex = 115;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(49, 126);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 114;
            this.label23.Text = "商户类目码：";
            // 
            // tb_AccInsCode
            // 
            this.tb_AccInsCode.Location = new System.Drawing.Point(108, 5);
            this.tb_AccInsCode.Name = "tb_AccInsCode";
            this.tb_AccInsCode.Size = new System.Drawing.Size(252, 21);
            this.tb_AccInsCode.TabIndex = 113;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(26, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 12);
            this.label21.TabIndex = 112;
            this.label21.Text = "机构特殊号：";
            // 
            // tb_SubMerAbbr
            // 
            this.tb_SubMerAbbr.Location = new System.Drawing.Point(108, 93);
            this.tb_SubMerAbbr.Name = "tb_SubMerAbbr";
            this.tb_SubMerAbbr.Size = new System.Drawing.Size(252, 21);
            this.tb_SubMerAbbr.TabIndex = 111;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 96);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 110;
            this.label11.Text = "子商户简称：";
            // 
            // tb_SubMerName
            // 
            this.tb_SubMerName.Location = new System.Drawing.Point(108, 62);
            this.tb_SubMerName.Name = "tb_SubMerName";
            this.tb_SubMerName.Size = new System.Drawing.Size(252, 21);
            this.tb_SubMerName.TabIndex = 109;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 108;
            this.label5.Text = "商户名称：";
            // 
            // tb_SubMerId
            // 
            this.tb_SubMerId.Location = new System.Drawing.Point(108, 32);
            this.tb_SubMerId.Name = "tb_SubMerId";
            this.tb_SubMerId.Size = new System.Drawing.Size(252, 21);
            this.tb_SubMerId.TabIndex = 107;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 106;
            this.label6.Text = "商户号：";
            // 
            // tab_normal
            // 
            this.tab_normal.BackColor = System.Drawing.Color.White;
            this.tab_normal.Controls.Add(this.tb_MerName);
            this.tab_normal.Controls.Add(this.label4);
            this.tab_normal.Controls.Add(this.tb_MerId);
            this.tab_normal.Controls.Add(this.label3);
            this.tab_normal.Location = new System.Drawing.Point(4, 34);
            this.tab_normal.Name = "tab_normal";
            this.tab_normal.Padding = new System.Windows.Forms.Padding(3);
            this.tab_normal.Size = new System.Drawing.Size(887, 147);
            this.tab_normal.TabIndex = 0;
            this.tab_normal.Text = "普通参数";
            // 
            // tb_MerName
            // 
            this.tb_MerName.Location = new System.Drawing.Point(108, 65);
            this.tb_MerName.Name = "tb_MerName";
            this.tb_MerName.Size = new System.Drawing.Size(254, 21);
            this.tb_MerName.TabIndex = 103;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(51, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 102;
            this.label4.Text = "商户名：";
            // 
            // tb_MerId
            // 
            this.tb_MerId.Location = new System.Drawing.Point(108, 22);
            this.tb_MerId.Name = "tb_MerId";
            this.tb_MerId.Size = new System.Drawing.Size(254, 21);
            this.tb_MerId.TabIndex = 101;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(50, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 100;
            this.label3.Text = "商户号：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_normal);
            this.tabControl1.Controls.Add(this.tab_special);
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 30);
            this.tabControl1.Location = new System.Drawing.Point(26, 180);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(895, 185);
            this.tabControl1.TabIndex = 108;
            // 
            // tb_SignCertPath
            // 
            this.tb_SignCertPath.Location = new System.Drawing.Point(138, 402);
            this.tb_SignCertPath.Name = "tb_SignCertPath";
            this.tb_SignCertPath.ReadOnly = true;
            this.tb_SignCertPath.Size = new System.Drawing.Size(202, 21);
            this.tb_SignCertPath.TabIndex = 110;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(58, 406);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 109;
            this.label10.Text = "签名证书路径：";
            // 
            // tb_SignCertPwd
            // 
            this.tb_SignCertPwd.Location = new System.Drawing.Point(138, 429);
            this.tb_SignCertPwd.Name = "tb_SignCertPwd";
            this.tb_SignCertPwd.Size = new System.Drawing.Size(254, 21);
            this.tb_SignCertPwd.TabIndex = 112;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(58, 432);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 111;
            this.label12.Text = "签名证书密码：";
            // 
            // btn_findSignCertPath
            // 
            this.btn_findSignCertPath.Location = new System.Drawing.Point(346, 400);
            this.btn_findSignCertPath.Name = "btn_findSignCertPath";
            this.btn_findSignCertPath.Size = new System.Drawing.Size(46, 23);
            this.btn_findSignCertPath.TabIndex = 113;
            this.btn_findSignCertPath.Text = "...";
            this.btn_findSignCertPath.UseVisualStyleBackColor = true;
            this.btn_findSignCertPath.Click += new System.EventHandler(this.btn_findSignCertPath_Click);
            // 
            // tb_yunPayUrl
            // 
            this.tb_yunPayUrl.Location = new System.Drawing.Point(138, 372);
            this.tb_yunPayUrl.Name = "tb_yunPayUrl";
            this.tb_yunPayUrl.Size = new System.Drawing.Size(254, 21);
            this.tb_yunPayUrl.TabIndex = 124;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(45, 375);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 123;
            this.label20.Text = "YunPay接口地址：";
            // 
            // tb_MiddleWareUrl
            // 
            this.tb_MiddleWareUrl.Enabled = false;
            this.tb_MiddleWareUrl.Location = new System.Drawing.Point(138, 12);
            this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
            this.tb_MiddleWareUrl.Size = new System.Drawing.Size(196, 21);
            this.tb_MiddleWareUrl.TabIndex = 177;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 175;
            this.label1.Text = "中间件地址:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(340, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(383, 12);
            this.label7.TabIndex = 176;
            this.label7.Text = "注明：填写访问支付宝公共接口代理地址http://****，必须为公网IP（外网）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(308, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(407, 12);
            this.label2.TabIndex = 103;
            this.label2.Text = "注：如果是分店启用此功能的话，必须新建一个URL通道，不可以设置一样";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 101;
            this.label8.Text = "同步回调地址：";
            // 
            // tb_BranchMidderWareUrl
            // 
            this.tb_BranchMidderWareUrl.Enabled = false;
            this.tb_BranchMidderWareUrl.Location = new System.Drawing.Point(108, 57);
            this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
            this.tb_BranchMidderWareUrl.Size = new System.Drawing.Size(194, 21);
            this.tb_BranchMidderWareUrl.TabIndex = 102;
            // 
            // UBaseSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tb_MiddleWareUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_yunPayUrl);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.btn_findSignCertPath);
            this.Controls.Add(this.tb_SignCertPwd);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb_SignCertPath);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet";
            this.Size = new System.Drawing.Size(940, 568);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tab_special.ResumeLayout(false);
            this.tab_special.PerformLayout();
            this.tab_normal.ResumeLayout(false);
            this.tab_normal.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 分店配置
        private void btn_enter_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            // Both URLs come from system options, not from the disabled text boxes, which only
            // display stored values; a missing option yields an empty string.
            string middleWareUrl = GlobalHelper._Global.GetSysOptionValue("YunPay", "");
            string branchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
            if (string.IsNullOrEmpty(middleWareUrl))
            {
                MessageBox.Show("请先设置中间件地址");
                return;
            }
            // An empty text box always passes, because any string contains the empty string; for
            // example, on first setup no prompt appears.
            if (!middleWareUrl.Contains(this.tb_MiddleWareUrl.Text))
            {
                if (MessageBox.Show(string.Concat("云闪付接口地址：", middleWareUrl, "请访问本机的服务器一致，点击YES 继续保存，取消请点击NO"), "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            // The branch URL is required and compared only while branch configuration is checked.
            if (this.cb_OpenBranch.Checked)
            {
                if (string.IsNullOrEmpty(branchMiddleWareUrl))
                {
                    MessageBox.Show("请先设置分店中间件地址");
                    return;
                }
                if (!branchMiddleWareUrl.Contains(this.tb_BranchMidderWareUrl.Text))
                {
                    if (MessageBox.Show(string.Concat("分店支付宝中间件地址：", branchMiddleWareUrl, "请访问本机的服务器一致，点击YES 继续保存，取消请点击NO"), "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
            }

            // The normal tab needs the merchant id and name; the special tab needs all five
            // special fields instead.
            if (this.tabControl1.SelectedTab == tab_normal)
            {
                if (string.IsNullOrEmpty(this.tb_MerId.Text) || string.IsNullOrEmpty(this.tb_MerName.Text))
                {
                    MessageBox.Show("商户号不能为空");
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.tb_MerCatCode.Text) || string.IsNullOrEmpty(this.tb_SubMerId.Text) || string.IsNullOrEmpty(this.tb_SubMerName.Text) || string.IsNullOrEmpty(this.tb_SubMerAbbr.Text) || string.IsNullOrEmpty(this.tb_AccInsCode.Text))
                {
                    MessageBox.Show("特殊参数不能为空");
                    return;
                }
            }
            if (string.IsNullOrEmpty(this.tb_SignCertPath.Text) || string.IsNullOrEmpty(this.tb_SignCertPwd.Text) || string.IsNullOrEmpty(this.tb_yunPayUrl.Text))
            {
                MessageBox.Show("YunPay接口地址不能为空");
                return;
            }

            // A merchant id longer than 14 characters is registered through TigerDataHelper before
            // saving; a 15-character id triggers the call, a 14-character one does not. A failed
            // State stops the save with the returned message.
            if (this.tb_MerId.Text.Length > 14)
            {
                Tiger.MiddleWare.Models.W82NewRetMsg w82NewRetMsg = GlobalHelper._Global.TigerDataHelper.AddAlipayOtherISVShopPayAuth(tb_MerId.Text, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                if (w82NewRetMsg.State == false)
                {
                    MessageBox.Show("分店配置失败：" + w82NewRetMsg.Message);
                    return;
                }
            }

            Tiger.MiddleWare.Models.OpenToolInfo.YunPaySettingInfo yunPaySettingInfo =
                new Tiger.MiddleWare.Models.OpenToolInfo.YunPaySettingInfo()
                {
                    BranchMiddleWareUrl = branchMiddleWareUrl + "/",
                    MiddleWareUrl = middleWareUrl + "/",
                    IsOpenBranch = this.cb_OpenBranch.Checked,
                    //商户类型标志，不同的类型系统会赋予不同的权限和提供差异化的功能服务
                    AccessType = this.tabControl1.SelectedTab == tab_normal ? "10001" : "1000",
                    //机构标识代码 
                    AccInsCode = this.tb_AccInsCode.Text,
                    //YUN PAY商户类目码 
                    MerCatCode = this.tb_MerCatCode.Text,
                    //银联（中国银联股份有限公司）为每家YUN PAY合作服务机构的分配唯一的商户代码 
                    MerId = this.tb_MerId.Text,
                    //商户名称 
                    MerName = this.tb_MerName.Text,
                    //签名证书路径 
                    SignCertPath = this.tb_SignCertPath.Text,
                    //签名证书密码 
                    SignCertPwd = this.tb_SignCertPwd.Text,
                    //子商户简称 
                    SubMerAbbr = this.tb_SubMerAbbr.Text,
                    //由YUN PAY合作服务机构为每个十级商户分配唯一的商户代码
                    SubMerId = this.tb_SubMerId.Text,
                    //子商户名称 
                    SubMerName = this.tb_SubMerName.Text,
                    //YunPay接口地址 
                    YunPayUrl = this.tb_yunPayUrl.Text,
                };
            // On success the parent form's DialogResult becomes OK, which closes it when it was
            // opened with ShowDialog; the helper's message is shown in both cases.
            if(YunPayHelper._YunPayHelper.SaveYunPaySetting(yunPaySettingInfo, ref errMsg))
            {
                this.FindForm().DialogResult = DialogResult.OK;
            }
            MessageBox.Show(errMsg);
        }

        /// <summary>
        /// The dialog opens modally and the using block disposes it once it closes.
        /// </summary>
        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            if (this.cb_OpenBranch.Checked)
            {
                using (FrmBranchDownData frmSetBranch = new FrmBranchDownData(Tiger.MiddleWare.Models.OpenToolInfo.OpenToolType.云闪付))
                {
                    frmSetBranch.StartPosition = FormStartPosition.CenterScreen;
                    frmSetBranch.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Keeps the branch selection button enabled only while branch configuration is checked.
        /// </summary>
        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            this.btn_selectBranch.Enabled = cb_OpenBranch.Checked;
        }



        #endregion

        #region 签名证书路径选择
        /// <summary>
        /// Errors from the dialog or the copy are shown to the user rather than thrown.
        /// </summary>
        private void btn_findSignCertPath_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = "证书文件|*.pfx";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string errMsg = "";
                    string modelPath = "";
                    // The copy helper returns the stored path through modelPath, and the text box
                    // gets it with a leading "/"; on failure the path box keeps its previous
                    // value.
                    if (ZaldeRix.FileHelper.CopyFileToStartPath(openFileDialog.FileName, "Cert", ref modelPath, ref errMsg))
                    {
                        this.tb_SignCertPath.Text = "/" + modelPath;
                        MessageBox.Show("文件已经成功复制到当前站点路径下的证书文件夹");
                    }
                    else
                    {
                        MessageBox.Show(errMsg);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
