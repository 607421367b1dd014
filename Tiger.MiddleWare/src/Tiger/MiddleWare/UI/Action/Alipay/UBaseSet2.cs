/*
 * Shows a WinForms panel for editing Alipay gateway settings and a list of authorised accounts.
 * The constructor fills the account combo from GetBranchList and the grid from the stored
 * settings; each grid row holds an account key, a PID and a token. Adding a PID asks GetAlipayAuth
 * for a token, then updates the row keyed by the selected combo value or inserts a new one, and
 * clicking a row loads it back into the editors. Saving checks the system-option URLs, asks again
 * for each row's token, stores everything with SaveAlipaySetting and pushes it with
 * WCFClient.EditPayParameter; the host form closes only when both steps succeed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;

#endregion

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public class UBaseSet2 : UserControl
    {
        public EventHandler NextAction;
        private IContainer components;
        private GroupBox groupBox1;
        private Label label23;
        private Button btn_selectBranch;
        private CheckBox cb_OpenBranch;
        private Label label9;
        private Button btn_enter;
        private Label label10;
        private Button btn_GetAuth;
        private Label label18;
        private Label label5;
        private CheckBox cb_miniShop;
        private CheckBox cb_nouploadItem;
        private GroupBox groupBox2;
        private MaskedTextBox tb_PID;
        private Label label2;
        private Button btn_add_pid;
        /// <summary>
        /// Its items are ListSource objects: SourceName is shown, and SourceID becomes the account
        /// key in column 0 of dg_mchs.
        /// </summary>
        private ComboBox cmb_branch_type;
        private Label label20;
        /// <summary>
        /// Column 0 is the account key, column 1 the PID and column 2 the token. Every handler
        /// reads cells by these indexes, so the column order in InitializeComponent must stay the
        /// same.
        /// </summary>
        private DataGridView dg_mchs;
        private Label label11;
        private DataGridViewTextBoxColumn user_branch;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn token;
        private MaskedTextBox tb_token;
        private Label label4;
        private Label label15;
        private Label label3;
        private Label label6;
        private Label label19;
        private MaskedTextBox tb_MiddleWareUrl;
        private Label label1;
        private Label label7;
        private Label label8;
        private Label label12;
        private MaskedTextBox tb_BranchMidderWareUrl;
        private Button btn_sync_url;

        public UBaseSet2()
        {
            InitializeComponent();
            try
            {
                // If GetBranchList fails, the combo stays empty and btn_add_pid_Click refuses to
                // add rows because SelectedValue is null.
                List<ListSource> list = new List<ListSource>();
                string message = "";
                if (Alipay2Helper._AlipayHelper.GetBranchList(ref list, ref message))
                {
                    cmb_branch_type.DataSource = list;
                    cmb_branch_type.DisplayMember = "SourceName";
                    cmb_branch_type.ValueMember = "SourceID";
                }

                //从服务端取得支付宝网关配置
                AlipaySettingInfo alipayInfo;
                if (Alipay2Helper._AlipayHelper.GetDatabaseAlipayInfo(out alipayInfo, ref message))
                {
                    // Stored settings are applied only when a MiddleWareUrl was saved; otherwise
                    // the designer defaults for the checkboxes and text boxes remain.
                    if (!string.IsNullOrEmpty(alipayInfo.MiddleWareUrl))
                    {
                        cb_OpenBranch.Checked = alipayInfo.IsOpenBranch;
                        cb_miniShop.Checked = alipayInfo.IsMiniMch;
                        cb_nouploadItem.Checked = alipayInfo.NoUploadItem;
                        tb_MiddleWareUrl.Text = alipayInfo.MiddleWareUrl;
                        if (!string.IsNullOrEmpty(alipayInfo.BranchMiddleWareUrl))
                            tb_BranchMidderWareUrl.Text = alipayInfo.BranchMiddleWareUrl;
                        if (alipayInfo.BranchTokens != null && alipayInfo.BranchTokens.Count > 0)
                            foreach (string key in alipayInfo.BranchTokens.Keys)
                            {
                                DataGridViewRow row = new DataGridViewRow();
                                DataGridViewTextBoxCell c2 = new DataGridViewTextBoxCell();
                                DataGridViewTextBoxCell c3 = new DataGridViewTextBoxCell();

                                DataGridViewTextBoxCell c1 = new DataGridViewTextBoxCell();
                                c1.Value = key.Trim();
                                row.Cells.Add(c1);

                                // Each stored value has the form "PID,token". For example, "P1,T1"
                                // gives PID "P1" and token "T1"; "P1" gives token ""; an empty
                                // value splits into one empty element, so both cells are blank.
                                string[] tokens = alipayInfo.BranchTokens[key].Trim().Split(',');
                                c2.Value = tokens.Length != 0 ? tokens[0] : "";
                                row.Cells.Add(c2);

                                c3.Value = tokens.Length > 1 ? tokens[1] : "";
                                row.Cells.Add(c3);
                                dg_mchs.Rows.Add(row);
                            }
                        // Keeps the store-list button in step with the loaded flag, just as
                        // cb_OpenBranch_CheckedChanged does when the user toggles the box.
                        btn_selectBranch.Enabled = alipayInfo.IsOpenBranch;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化失败：" + ex.ToString());
            }
        }

        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            if (!cb_OpenBranch.Checked) return;
            FrmBranchDownData f = new FrmBranchDownData(OpenToolType.支付宝支付);
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog();
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // A PID still typed in the editor is added to the grid first. That call may prompt
                // and may decline, but saving carries on either way.
                if (!string.IsNullOrEmpty(tb_PID.Text))
                    btn_add_pid_Click(null, null);

                AlipaySettingInfo alipayInfo1 = new AlipaySettingInfo();
                string message = "";
                var url = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
                var middleWareUrl = GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "");
                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("首先要设置首版支付网关地址！");
                    return;
                }

                // The comparison tests whether the system option contains the text box value, so
                // an empty text box always passes.
                if (!url.Contains(tb_MiddleWareUrl.Text))
                {
                    if (MessageBox.Show(
                            "设置的支付地址与平台提供的地址:" + url + "不相符，可能收不到授权信息,您确定要保存吗?", "提示",
                            MessageBoxButtons.YesNo) == DialogResult.No) return;
                }

                if (cb_OpenBranch.Checked)
                {
                    if (string.IsNullOrEmpty(middleWareUrl))
                    {
                        MessageBox.Show("总店模式的中间件url不能为空!");
                        return;
                    }

                    if (!middleWareUrl.Contains(tb_BranchMidderWareUrl.Text))
                    {
                        if (MessageBox.Show("设置的总店中间件网址与平台提供的地址:" + middleWareUrl + "不相符，可能收不到授权信息,您确定要保存吗?", "提示",
                                MessageBoxButtons.YesNo) == DialogResult.No) return;
                    }
                }

                // The literal ":58801" substring is stripped from the branch URL before the
                // response page path is appended.
                middleWareUrl = middleWareUrl.Replace(":58801", "");
                // AllowUserToAddRows is false, so Count includes only real account rows and no
                // blank new-row placeholder.
                if (dg_mchs.Rows.Count == 0)
                {
                    MessageBox.Show("请先添加支付宝授权账户！");
                    return;
                }

                // The saved URLs come from the system options, not from the text boxes. For
                // example, option "A" is saved as "A/O2O_Alipay_Respond.aspx".
                alipayInfo1.BranchMiddleWareUrl = middleWareUrl + "/O2O_Alipay_Respond.aspx";
                alipayInfo1.MiddleWareUrl = url + "/O2O_Alipay_Respond.aspx";
                alipayInfo1.IsOpenBranch = cb_OpenBranch.Checked;
                alipayInfo1.IsUserMainBranch = true;
                alipayInfo1.IsMiniMch = cb_miniShop.Checked;
                alipayInfo1.NoUploadItem = cb_nouploadItem.Checked;
                Alipay2Helper._AlipayHelper.IsEdit = true;
                alipayInfo1.BranchTokens = new Dictionary<string, string>();
                // For each row the token is asked for again by PID. A reply containing "success"
                // (any case) whose JSON has a non-empty "token" replaces the grid token; otherwise
                // the grid's "PID,token" pair is kept.
                for (int i = 0; i < dg_mchs.Rows.Count; i++)
                {
                    string branch = dg_mchs.Rows[i].Cells[0].Value.ToString();
                    string tokens = dg_mchs.Rows[i].Cells[1].Value.ToString() + "," +
                                    dg_mchs.Rows[i].Cells[2].Value.ToString();
                    string para = GlobalHelper._Global.TigerDataHelper.GetAlipayAuth(
                        dg_mchs.Rows[i].Cells[1].Value.ToString(), Config.APPID,
                        GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
                    if (para.ToLower().Contains("success"))
                    {
                        Dictionary<string, string> dic =
                            ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, string>>(para);
                        if (dic.ContainsKey("token") && !string.IsNullOrEmpty(dic["token"]))
                            tokens = dg_mchs.Rows[i].Cells[1].Value.ToString() + "," + dic["token"];
                    }

                    // Dictionary.Add throws on a repeated account key; the catch below reports
                    // that as a save failure.
                    alipayInfo1.BranchTokens.Add(branch, tokens);
                }

                // Stores the settings locally first; the WCF sync below runs only after this
                // succeeds.
                if (!Alipay2Helper._AlipayHelper.SaveAlipaySetting(alipayInfo1, ref message))
                {
                    MessageBox.Show(message);
                    return;
                }

                string result = "";
                // The form closes only when the call returns true and its result text contains
                // "success"; otherwise the returned text is shown.
                if (WCFClient.EditPayParameter("Alipay", ref result, 1) && result.Contains("success"))
                {
                    MessageBox.Show("参数保存成功！");
                    this.FindForm().Close();
                }
                else
                    MessageBox.Show("支付参数同步失败：" + result);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message);
            }
        }

        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            btn_selectBranch.Enabled = cb_OpenBranch.Checked;
        }

        private void btn_GetAuth_Click(object sender, EventArgs e)
        {
            if (new FrmAuthConfirm().ShowDialog() == DialogResult.OK)
                new FrmAuth().ShowDialog();
            return;
        }

        /// <summary>
        /// Calls GetAlipayAuth for the typed PID, then writes PID and token into the row whose
        /// column 0 matches the selected combo value, or appends a row. Each account key therefore
        /// appears at most once through this path.
        /// </summary>
        private void btn_add_pid_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> dic;
            if (string.IsNullOrEmpty(tb_PID.Text))
            {
                MessageBox.Show("添加新的子账户必须填写PID值！");
                return;
            }

            if (cmb_branch_type.SelectedValue == null)
            {
                MessageBox.Show("请先选择授权账户！");
                return;
            }

            //从服务端获取AccessToken
            string accesstoken =
                GlobalHelper._Global.TigerDataHelper.GetAlipayAuth(tb_PID.Text.Trim(), Config.APPID,
                    GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
            // A "failure" reply only asks for confirmation. Choosing Yes still parses the reply
            // and adds the account.
            if (accesstoken.ToLower().Contains("failure"))
            {
                if (MessageBox.Show("授权检测结果:" + accesstoken + "，确定仍要添加该账户吗?", "提示",
                        MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            }

            dic = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, string>>(accesstoken);
            // A reply without a non-empty "token" can still be added, with an empty token once
            // confirmed.
            if (!dic.ContainsKey("token") || string.IsNullOrEmpty(dic["token"]))
            {
                if (MessageBox.Show("未取得授权令牌，确定仍要添加该账户吗?", "提示",
                        MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            }

            string tokenValue = dic.ContainsKey("token") ? dic["token"] : "";
            tb_token.Text = tokenValue;
            // Updating an existing row returns without clearing the editors; only a newly appended
            // row clears them.
            for (int i = 0; i < dg_mchs.Rows.Count; i++)
            {
                if (dg_mchs.Rows[i].Cells[0].Value.ToString() == cmb_branch_type.SelectedValue.ToString())
                {
                    dg_mchs.Rows[i].Cells[1].Value = tb_PID.Text.Trim();
                    dg_mchs.Rows[i].Cells[2].Value = tokenValue;
                    return;
                }
            }

            DataGridViewRow row = new DataGridViewRow();
            var c1 = new DataGridViewTextBoxCell();
            c1.Value = cmb_branch_type.SelectedValue.ToString();
            row.Cells.Add(c1);
            var c2 = new DataGridViewTextBoxCell();
            c2.Value = tb_PID.Text.Trim();
            row.Cells.Add(c2);
            var c3 = new DataGridViewTextBoxCell();
            c3.Value = tokenValue;
            row.Cells.Add(c3);
            dg_mchs.Rows.Add(row);
            tb_PID.Text = "";
            tb_token.Text = "";
        }

        private void dg_mchs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null) return;
            if (dg_mchs.SelectedCells.Count <= 0) return;
            // The prompt shows the 1-based position of the row that holds the first selected cell,
            // and that same row is removed.
            if (MessageBox.Show("确定删除第" + ((dg_mchs.SelectedCells[0].RowIndex + 1)) + "列",
                    "提示",
                    MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            dg_mchs.Rows.RemoveAt(dg_mchs.SelectedCells[0].RowIndex);
        }

        /// <summary>
        /// Copies the clicked row back into the editors, so adding again overwrites that same
        /// account row.
        /// </summary>
        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null) return;
            if (dg_mchs.SelectedCells.Count <= 0) return;
            DataGridViewRow row = dg_mchs.Rows[dg_mchs.SelectedCells[0].RowIndex];
            tb_PID.Text = row.Cells[1].Value.ToString();
            cmb_branch_type.SelectedValue = row.Cells[0].Value.ToString();
            tb_token.Text = row.Cells[2].Value.ToString();
        }

        private void btn_sync_url_Click(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only the main middleware URL; the branch URL box is left unchanged.
                tb_MiddleWareUrl.Text = GlobalHelper._Global.GetSysOptionValue("MiddleWareUrl", "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the button, checkbox and grid events. The grid columns are
        /// added as user_branch, pid, token, matching the cell indexes 0, 1 and 2 used by the
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_BranchMidderWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btn_selectBranch = new System.Windows.Forms.Button();
            this.cb_OpenBranch = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_enter = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_GetAuth = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_miniShop = new System.Windows.Forms.CheckBox();
            this.cb_nouploadItem = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tb_token = new System.Windows.Forms.MaskedTextBox();
            this.tb_PID = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_add_pid = new System.Windows.Forms.Button();
            this.cmb_branch_type = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dg_mchs = new System.Windows.Forms.DataGridView();
            this.user_branch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.token = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_MiddleWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_sync_url = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.tb_BranchMidderWareUrl);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.btn_selectBranch);
            this.groupBox1.Controls.Add(this.cb_OpenBranch);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(9, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(935, 125);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "支付宝全局配置";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(305, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(407, 12);
            this.label8.TabIndex = 91;
            this.label8.Text = "总店中间件网址与中间件网址的不同之处在于多了端口58801的转发及回传PID的路由ID\r\n";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 89;
            this.label12.Text = "总店中间件网址:";
            // 
            // tb_BranchMidderWareUrl
            // 
            this.tb_BranchMidderWareUrl.Enabled = false;
            this.tb_BranchMidderWareUrl.Location = new System.Drawing.Point(105, 52);
            this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
            this.tb_BranchMidderWareUrl.Size = new System.Drawing.Size(194, 21);
            this.tb_BranchMidderWareUrl.TabIndex = 90;
            this.tb_BranchMidderWareUrl.Text = "http://branch.payhub.example/O2O_Alipay_Respond.aspx";
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(255, 90);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(210, 17);
            this.label23.TabIndex = 39;
            this.label23.Text = "仅对总店下载的门店生效";
            // 
            // btn_selectBranch
            // 
            this.btn_selectBranch.Enabled = false;
            this.btn_selectBranch.ForeColor = System.Drawing.Color.Black;
            this.btn_selectBranch.Location = new System.Drawing.Point(105, 85);
            this.btn_selectBranch.Name = "btn_selectBranch";
            this.btn_selectBranch.Size = new System.Drawing.Size(144, 23);
            this.btn_selectBranch.TabIndex = 38;
            this.btn_selectBranch.Text = "批量查询门店...";
            this.btn_selectBranch.UseVisualStyleBackColor = true;
            this.btn_selectBranch.Click += new System.EventHandler(this.btn_selectBranch_Click);
            // 
            // cb_OpenBranch
            // 
            this.cb_OpenBranch.AutoSize = true;
            this.cb_OpenBranch.ForeColor = System.Drawing.Color.Black;
            this.cb_OpenBranch.Location = new System.Drawing.Point(105, 26);
            this.cb_OpenBranch.Name = "cb_OpenBranch";
            this.cb_OpenBranch.Size = new System.Drawing.Size(264, 16);
            this.cb_OpenBranch.TabIndex = 2;
            this.cb_OpenBranch.Text = "从总店拉取支付门店(解决互联网权限问题)";
            this.cb_OpenBranch.UseVisualStyleBackColor = true;
            this.cb_OpenBranch.CheckedChanged += new System.EventHandler(this.cb_OpenBranch_CheckedChanged);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(372, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(250, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = "支付宝中间件设置...";
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.Color.Black;
            this.btn_enter.Location = new System.Drawing.Point(247, 530);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(117, 41);
            this.btn_enter.TabIndex = 45;
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(310, 155);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(591, 20);
            this.label10.TabIndex = 55;
            this.label10.Text = "2.未取得授权的需要添加注AccessToken(授权令牌)，分为普通账户和纯自建支付账户 \r\n（如果支付宝子账户取不到授权可点击该按钮)\r\n";
            // 
            // btn_GetAuth
            // 
            this.btn_GetAuth.ForeColor = System.Drawing.Color.Black;
            this.btn_GetAuth.Location = new System.Drawing.Point(110, 150);
            this.btn_GetAuth.Name = "btn_GetAuth";
            this.btn_GetAuth.Size = new System.Drawing.Size(196, 23);
            this.btn_GetAuth.TabIndex = 56;
            this.btn_GetAuth.Text = "授权";
            this.btn_GetAuth.UseVisualStyleBackColor = true;
            this.btn_GetAuth.Click += new System.EventHandler(this.btn_GetAuth_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 11F);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(368, 545);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(525, 15);
            this.label18.TabIndex = 58;
            this.label18.Text = "1.已取得授权无须操作即可直接使用";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(373, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(557, 12);
            this.label5.TabIndex = 57;
            this.label5.Text = "授权账户：";
            // 
            // cb_miniShop
            // 
            this.cb_miniShop.AutoSize = true;
            this.cb_miniShop.ForeColor = System.Drawing.Color.Black;
            this.cb_miniShop.Location = new System.Drawing.Point(114, 479);
            this.cb_miniShop.Name = "cb_miniShop";
            this.cb_miniShop.Size = new System.Drawing.Size(522, 16);
            this.cb_miniShop.TabIndex = 59;
            this.cb_miniShop.Text = "门店为IsMiniMch(为true的时候为小微商户开通，为false的时候为直付通商户开通)";
            this.cb_miniShop.UseVisualStyleBackColor = true;
            // 
            // cb_nouploadItem
            // 
            this.cb_nouploadItem.AutoSize = true;
            this.cb_nouploadItem.ForeColor = System.Drawing.Color.Black;
            this.cb_nouploadItem.Location = new System.Drawing.Point(114, 506);
            this.cb_nouploadItem.Name = "cb_nouploadItem";
            this.cb_nouploadItem.Size = new System.Drawing.Size(654, 16);
            this.cb_nouploadItem.TabIndex = 59;
            this.cb_nouploadItem.Text = "不允许上传商品(目前用于甲商城|乙商城|进口博览会|跨境电商捆绑提交，由平台代理上传商品)";
            this.cb_nouploadItem.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.tb_token);
            this.groupBox2.Controls.Add(this.tb_PID);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.btn_add_pid);
            this.groupBox2.Controls.Add(this.cmb_branch_type);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.btn_GetAuth);
            this.groupBox2.Controls.Add(this.dg_mchs);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(9, 170);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(934, 293);
            this.groupBox2.TabIndex = 100;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "支付宝授权账户";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(311, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(257, 12);
            this.label3.TabIndex = 114;
            this.label3.Text = "排序值越小排在支付页越靠前，最多10个支付宝账户";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(624, 242);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(179, 12);
            this.label6.TabIndex = 113;
            this.label6.Text = "修改后如未保存，请优先进行授权";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(311, 271);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(227, 12);
            this.label19.TabIndex = 113;
            this.label19.Text = "修改后如未保存，请优先进行授权";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(308, 212);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(161, 12);
            this.label15.TabIndex = 113;
            this.label15.Text = "自建支付授权令牌获得教程：";
            // 
            // tb_token
            // 
            this.tb_token.ForeColor = System.Drawing.Color.Black;
            this.tb_token.Location = new System.Drawing.Point(110, 238);
            this.tb_token.Name = "tb_token";
            this.tb_token.Size = new System.Drawing.Size(512, 21);
            this.tb_token.TabIndex = 112;
            // 
            // tb_PID
            // 
            this.tb_PID.ForeColor = System.Drawing.Color.Black;
            this.tb_PID.Location = new System.Drawing.Point(110, 208);
            this.tb_PID.Name = "tb_PID";
            this.tb_PID.Size = new System.Drawing.Size(196, 21);
            this.tb_PID.TabIndex = 112;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(365, 12);
            this.label2.TabIndex = 111;
            this.label2.Text = "普通账户的唯一标识一般为支付宝PID，自建支付账户为别名";
            // 
            // btn_add_pid
            // 
            this.btn_add_pid.Location = new System.Drawing.Point(109, 264);
            this.btn_add_pid.Name = "btn_add_pid";
            this.btn_add_pid.Size = new System.Drawing.Size(197, 25);
            this.btn_add_pid.TabIndex = 110;
            this.btn_add_pid.Text = "添加授权账户";
            this.btn_add_pid.UseVisualStyleBackColor = true;
            this.btn_add_pid.Click += new System.EventHandler(this.btn_add_pid_Click);
            // 
            // cmb_branch_type
            // 
            this.cmb_branch_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_branch_type.FormattingEnabled = true;
            this.cmb_branch_type.Location = new System.Drawing.Point(110, 179);
            this.cmb_branch_type.Name = "cmb_branch_type";
            this.cmb_branch_type.Size = new System.Drawing.Size(196, 20);
            this.cmb_branch_type.TabIndex = 103;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 182);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 102;
            this.label20.Text = "授权检测：";
            // 
            // dg_mchs
            // 
            this.dg_mchs.AllowUserToAddRows = false;
            this.dg_mchs.BackgroundColor = System.Drawing.Color.White;
            this.dg_mchs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_mchs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.user_branch,
            this.pid,
            this.token});
            this.dg_mchs.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg_mchs.GridColor = System.Drawing.SystemColors.Control;
            this.dg_mchs.Location = new System.Drawing.Point(3, 17);
            this.dg_mchs.Name = "dg_mchs";
            this.dg_mchs.RowTemplate.Height = 23;
            this.dg_mchs.Size = new System.Drawing.Size(928, 107);
            this.dg_mchs.TabIndex = 97;
            this.dg_mchs.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseClick);
            this.dg_mchs.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseDoubleClick);
            // 
            // user_branch
            // 
            this.user_branch.HeaderText = "授权账户";
            this.user_branch.Name = "user_branch";
            this.user_branch.ReadOnly = true;
            this.user_branch.Width = 260;
            // 
            // pid
            // 
            this.pid.HeaderText = "PID/唯一标识";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Width = 250;
            // 
            // token
            // 
            this.token.HeaderText = "授权码";
            this.token.Name = "token";
            this.token.ReadOnly = true;
            this.token.Width = 340;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(41, 242);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 41;
            this.label4.Text = "授权令牌：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(2, 212);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 12);
            this.label11.TabIndex = 41;
            this.label11.Text = "唯一标识(PID)：";
            // 
            // tb_MiddleWareUrl
            // 
            this.tb_MiddleWareUrl.Enabled = false;
            this.tb_MiddleWareUrl.Location = new System.Drawing.Point(114, 12);
            this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
            this.tb_MiddleWareUrl.Size = new System.Drawing.Size(196, 21);
            this.tb_MiddleWareUrl.TabIndex = 117;
            this.tb_MiddleWareUrl.Text = "https://api.payhub.example/O2O_Alipay_Respond.aspx";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 115;
            this.label1.Text = "中间件网址:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(441, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(383, 12);
            this.label7.TabIndex = 116;
            this.label7.Text = "中间件网址与中间件网址的不同之处在于中间件链接中有支持回传路由的ID";
            // 
            // btn_sync_url
            // 
            this.btn_sync_url.Location = new System.Drawing.Point(316, 11);
            this.btn_sync_url.Name = "btn_sync_url";
            this.btn_sync_url.Size = new System.Drawing.Size(121, 23);
            this.btn_sync_url.TabIndex = 118;
            this.btn_sync_url.Text = "同步网址";
            this.btn_sync_url.UseVisualStyleBackColor = true;
            this.btn_sync_url.Click += new System.EventHandler(this.btn_sync_url_Click);
            // 
            // UBaseSet2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_sync_url);
            this.Controls.Add(this.tb_MiddleWareUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cb_nouploadItem);
            this.Controls.Add(this.cb_miniShop);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet2";
            this.Size = new System.Drawing.Size(1062, 640);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
