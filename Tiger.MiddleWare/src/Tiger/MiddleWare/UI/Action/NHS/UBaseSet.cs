/*
 * A WinForms panel that shows the NaHuaSuanSettingInfo obtained from NaHuaSuanHelper and saves a
 * new one when the confirm button is clicked. The constructor fills the encoding list first, then
 * copies the stored values into the controls. On save, the two middleware addresses come from
 * system options named "NahuasuanOldSettingInfo" and "NahuasuanOldBranchSettingInfo", not from the
 * disabled address boxes, which are only compared against them. The branch check box governs
 * whether the button that opens FrmBranchDownData is enabled. Exceptions in loading and saving are
 * caught and shown in message boxes instead of being thrown to the host.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using System.Text;

namespace Tiger.MiddleWare.UI.Action.NHS
{
    /// <summary>
    /// 基础设置
    /// </summary>
    public class UBaseSet : UserControl
    {
        public UBaseSet()
        {
            InitializeComponent();
            string msg = "";
            try
            {
                cmb_encoder.DataSource = Encoding.GetEncodings();
                cmb_encoder.DisplayMember = "DisplayName";
                cmb_encoder.ValueMember = "Name";
                // The list must be bound before any SelectedValue is assigned; "utf-8" is the
                // default, and the stored encoding's HeaderName replaces it further down.
                cmb_encoder.SelectedValue = "utf-8";
                NaHuaSuanSettingInfo databaseSettingInfo;
                if (!NaHuaSuanHelper._NaHuaSuanHelper.GetDatabaseSettingInfo(out databaseSettingInfo, ref msg))
                {
                    MessageBox.Show(msg);
                }
                else
                {
                    // When no main middleware address is stored, every field keeps its designer
                    // default, but the branch flag below is still applied.
                    if (!string.IsNullOrEmpty(databaseSettingInfo.MiddleWareUrl))
                    {
                        tb_MiddleWareUrl.Text = databaseSettingInfo.MiddleWareUrl;
                        if (!string.IsNullOrEmpty(databaseSettingInfo.BranchMiddleWareUrl))
                        {
                            this.tb_BranchMidderWareUrl.Text = databaseSettingInfo.BranchMiddleWareUrl;
                        }
                        this.cmb_encoder.SelectedValue = databaseSettingInfo.Encoding.HeaderName;
                        this.tb_key.Text = databaseSettingInfo.Key;
                        this.tb_mch_id.Text = databaseSettingInfo.MerchantId;
                        this.tb_submitUrl.Text = databaseSettingInfo.MainUrl;
                        this.tb_syncUrl.Text = databaseSettingInfo.SyncUrl;
                        this.tb_shopID.Text = databaseSettingInfo.ShopID;
                        this.tb_shopName.Text = databaseSettingInfo.ShopName;
                        this.tb_shopKey.Text = databaseSettingInfo.ShopKey;
                    }
                    cb_OpenBranch.Checked = databaseSettingInfo.IsOpenBranch;
                    // Set here as well, because the check box handler is attached to Click, and
                    // setting Checked from code does not raise Click.
                    this.btn_selectBranch.Enabled = databaseSettingInfo.IsOpenBranch;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("NHS初始化失败：" + ex.ToString());
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values default to an empty string, so a missing main option stops the save
                // before anything is written.
                var oldStr = GlobalHelper._Global.GetSysOptionValue("NahuasuanOldSettingInfo", "");
                var backdatabranchurl = GlobalHelper._Global.GetSysOptionValue("NahuasuanOldBranchSettingInfo", "");
                if (string.IsNullOrEmpty(oldStr))
                {
                    MessageBox.Show("未获取到中间件地址，请先安装中间件");
                    return;
                }
                // string.Contains returns true for an empty argument, so an empty address box
                // never triggers the confirmation prompt.
                if (!oldStr.Contains(this.tb_MiddleWareUrl.Text))
                {
                    if (MessageBox.Show("您的中间件地址与旧设置的中间件地址不相同：\n旧地址:" + oldStr + "\n请确认是否正确", "确认信息", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // The branch option is read even when the branch box is unchecked, but it is only
                // required and confirmed here when it is checked.
                if (this.cb_OpenBranch.Checked)
                {
                    if (string.IsNullOrEmpty(backdatabranchurl))
                    {
                        MessageBox.Show("未获取到分中心中间件地址，请先安装分中心中间件");
                        return;
                    }
                    if (!backdatabranchurl.Contains(this.tb_BranchMidderWareUrl.Text))
                    {
                        if (MessageBox.Show("您的中间件地址与旧设置的分中心中间件地址不相同：\n旧地址:" + backdatabranchurl + "\n请确认是否正确", "确认信息", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }
                // The suffix is removed before it is appended, so it appears only once. For
                // example, a stored value of "B/api/oms/refund/goodsrefund" becomes "B", and the
                // saved value is "B/api/oms/refund/goodsrefund" again.
                backdatabranchurl = backdatabranchurl.Replace("/api/oms/refund/goodsrefund", "");
                NaHuaSuanSettingInfo settingInfo = new NaHuaSuanSettingInfo
                {
                    BranchMiddleWareUrl = backdatabranchurl + "/api/oms/refund/goodsrefund",
                    MiddleWareUrl = oldStr + "/api/oms/refund/goodsrefund",
                    IsOpenBranch = this.cb_OpenBranch.Checked,
                    Version = "v2.0",
                    Encoding = System.Text.Encoding.GetEncoding(this.cmb_encoder.SelectedValue.ToString()),
                    Key = this.tb_key.Text,
                    MerchantId = this.tb_mch_id.Text,
                    MainUrl = this.tb_submitUrl.Text,
                    SyncUrl = this.tb_syncUrl.Text,
                    ShopID = this.tb_shopID.Text,
                    ShopName = this.tb_shopName.Text,
                    ShopKey = this.tb_shopKey.Text
                };
                string msg = "";
                // The message filled in by SaveSetting is shown whether the save succeeds or
                // fails. The host form's DialogResult is set to OK only on success.
                if (NaHuaSuanHelper._NaHuaSuanHelper.SaveSetting(settingInfo, ref msg))
                {
                    this.FindForm().DialogResult = DialogResult.OK;
                }
                MessageBox.Show(msg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Attached to the check box's Click event, so it runs after each user toggle.
        /// </summary>
        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            this.btn_selectBranch.Enabled = this.cb_OpenBranch.Checked;
        }

        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            // The button is already disabled while the box is unchecked; this check guards the
            // call anyway.
            if (this.cb_OpenBranch.Checked)
            {
                FrmBranchDownData frmBranchDownData = new FrmBranchDownData(OpenToolType.哪划算);
                frmBranchDownData.StartPosition = FormStartPosition.CenterScreen;
                frmBranchDownData.ShowDialog();
            }
        }

        /// <summary>
        /// Releases the designer container together with the base control's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#region Designer
        private System.ComponentModel.IContainer components = null;
        private TextBox tb_shopKey;
        private Label label10;
        private TextBox tb_shopName;
        private Label label6;
        private TextBox tb_shopID;
        private Label label4;
        private TextBox tb_syncUrl;
        private Label label5;
        private ComboBox cmb_encoder;
        private GroupBox groupBox1;
        private Label label23;
        private CheckBox cb_OpenBranch;
        private Button btn_selectBranch;
        private Label label9;
        private Label label21;
        private TextBox tb_submitUrl;
        private Label label15;
        private TextBox tb_key;
        private Label label12;
        private TextBox tb_mch_id;
        private Button btn_enter;
        private Label label3;
        private MaskedTextBox tb_MiddleWareUrl;
        private Label label1;
        private Label label7;
        private Label label8;
        private Label label13;
        private MaskedTextBox tb_BranchMidderWareUrl;

        /// <summary>
        /// Builds the layout. The two middleware address boxes are created disabled, so users
        /// cannot edit their contents. The branch selection button also starts disabled until the
        /// constructor applies the stored flag.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_shopKey = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_shopName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_shopID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_syncUrl = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmb_encoder = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cb_OpenBranch = new System.Windows.Forms.CheckBox();
            this.btn_selectBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tb_submitUrl = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tb_key = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_mch_id = new System.Windows.Forms.TextBox();
            this.btn_enter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_MiddleWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tb_BranchMidderWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_shopKey
            // 
            this.tb_shopKey.Location = new System.Drawing.Point(110, 366);
            this.tb_shopKey.Name = "tb_shopKey";
            this.tb_shopKey.Size = new System.Drawing.Size(256, 21);
            this.tb_shopKey.TabIndex = 160;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(57, 369);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 12);
            this.label10.TabIndex = 159;
            this.label10.Text = "门店密钥";
            // 
            // tb_shopName
            // 
            this.tb_shopName.Location = new System.Drawing.Point(110, 339);
            this.tb_shopName.Name = "tb_shopName";
            this.tb_shopName.Size = new System.Drawing.Size(256, 21);
            this.tb_shopName.TabIndex = 158;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(50, 342);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 157;
            this.label6.Text = "门店名称";
            // 
            // tb_shopID
            // 
            this.tb_shopID.Location = new System.Drawing.Point(110, 312);
            this.tb_shopID.Name = "tb_shopID";
            this.tb_shopID.Size = new System.Drawing.Size(256, 21);
            this.tb_shopID.TabIndex = 156;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(62, 315);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 155;
            this.label4.Text = "门店ID";
            // 
            // tb_syncUrl
            // 
            this.tb_syncUrl.Location = new System.Drawing.Point(110, 285);
            this.tb_syncUrl.Name = "tb_syncUrl";
            this.tb_syncUrl.Size = new System.Drawing.Size(256, 21);
            this.tb_syncUrl.TabIndex = 154;
            this.tb_syncUrl.Text = "http://api.example/sync";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 288);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 153;
            this.label5.Text = "同步单据路径";
            // 
            // cmb_encoder
            // 
            this.cmb_encoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_encoder.FormattingEnabled = true;
            this.cmb_encoder.Location = new System.Drawing.Point(110, 259);
            this.cmb_encoder.Name = "cmb_encoder";
            this.cmb_encoder.Size = new System.Drawing.Size(256, 20);
            this.cmb_encoder.TabIndex = 152;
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
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(9, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(889, 119);
            this.groupBox1.TabIndex = 151;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "国补秘钥配置";
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.Color.Blue;
            this.label23.Location = new System.Drawing.Point(252, 90);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(210, 17);
            this.label23.TabIndex = 37;
            this.label23.Text = "确保已经安装中间件再选择分中心门店\r\n";
            // 
            // cb_OpenBranch
            // 
            this.cb_OpenBranch.AutoSize = true;
            this.cb_OpenBranch.Location = new System.Drawing.Point(101, 28);
            this.cb_OpenBranch.Name = "cb_OpenBranch";
            this.cb_OpenBranch.Size = new System.Drawing.Size(240, 16);
            this.cb_OpenBranch.TabIndex = 2;
            this.cb_OpenBranch.Text = "是否启用分中心";
            this.cb_OpenBranch.UseVisualStyleBackColor = true;
            this.cb_OpenBranch.Click += new System.EventHandler(this.cb_OpenBranch_CheckedChanged);
            // 
            // btn_selectBranch
            // 
            this.btn_selectBranch.Enabled = false;
            this.btn_selectBranch.Location = new System.Drawing.Point(101, 85);
            this.btn_selectBranch.Name = "btn_selectBranch";
            this.btn_selectBranch.Size = new System.Drawing.Size(145, 23);
            this.btn_selectBranch.TabIndex = 36;
            this.btn_selectBranch.Text = "选择分中心门店数据";
            this.btn_selectBranch.UseVisualStyleBackColor = true;
            this.btn_selectBranch.Click += new System.EventHandler(this.btn_selectBranch_Click);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(361, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(210, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = "配置完成后建议使用测试功能进行测试\r\n";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(51, 262);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 150;
            this.label21.Text = "编码方式";
            // 
            // tb_submitUrl
            // 
            this.tb_submitUrl.Location = new System.Drawing.Point(110, 232);
            this.tb_submitUrl.Name = "tb_submitUrl";
            this.tb_submitUrl.Size = new System.Drawing.Size(256, 21);
            this.tb_submitUrl.TabIndex = 149;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(28, 235);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 148;
            this.label15.Text = "提交单据路径";
            // 
            // tb_key
            // 
            this.tb_key.Location = new System.Drawing.Point(110, 204);
            this.tb_key.Name = "tb_key";
            this.tb_key.Size = new System.Drawing.Size(256, 21);
            this.tb_key.TabIndex = 147;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(56, 207);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 12);
            this.label12.TabIndex = 146;
            this.label12.Text = "密钥key";
            // 
            // tb_mch_id
            // 
            this.tb_mch_id.Location = new System.Drawing.Point(110, 173);
            this.tb_mch_id.Name = "tb_mch_id";
            this.tb_mch_id.Size = new System.Drawing.Size(256, 21);
            this.tb_mch_id.TabIndex = 145;
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(246, 393);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(118, 40);
            this.btn_enter.TabIndex = 144;
            this.btn_enter.Text = "确定";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 143;
            this.label3.Text = "本感商户";
            // 
            // tb_MiddleWareUrl
            // 
            this.tb_MiddleWareUrl.Enabled = false;
            this.tb_MiddleWareUrl.Location = new System.Drawing.Point(110, 14);
            this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
            this.tb_MiddleWareUrl.Size = new System.Drawing.Size(196, 21);
            this.tb_MiddleWareUrl.TabIndex = 174;
            this.tb_MiddleWareUrl.Text = "http://IP:12005";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 172;
            this.label1.Text = "主中心地址";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(312, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(383, 12);
            this.label7.TabIndex = 173;
            this.label7.Text = "请填写本设备安装中间件服务的设备IP，如果电脑安装多张网卡，请填写本提交设备地址";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(301, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(407, 12);
            this.label8.TabIndex = 106;
            this.label8.Text = "如果您在主中心设置了对应的分中心信息，请输入分中心的中间件地址，否则保持为空";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 104;
            this.label13.Text = "分中心中间件地址";
            // 
            // tb_BranchMidderWareUrl
            // 
            this.tb_BranchMidderWareUrl.Enabled = false;
            this.tb_BranchMidderWareUrl.Location = new System.Drawing.Point(101, 53);
            this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
            this.tb_BranchMidderWareUrl.Size = new System.Drawing.Size(194, 21);
            this.tb_BranchMidderWareUrl.TabIndex = 105;
            this.tb_BranchMidderWareUrl.Text = "http://IP:12007";
            // 
            // UBaseSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tb_MiddleWareUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_shopKey);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tb_shopName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_shopID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_syncUrl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmb_encoder);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tb_submitUrl);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tb_key);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb_mch_id);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.label3);
            this.Name = "UBaseSet";
            this.Size = new System.Drawing.Size(901, 498);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endregion Designer
    }
}
