/*
 * Provides a settings panel that loads a list of invoice header configurations, lets the user add,
 * inspect and remove them in a grid, and writes the list back as JSON. The constructor fills the
 * branch and invoice-type lists, reads the stored JSON and binds the grid to the configs field.
 * The add, click and double-click handlers edit the same list and rebind the grid. The save button
 * then serializes that list. Each entry is keyed by its branch_no, so adding an entry for a branch
 * replaces the earlier one.
 */
using System;
using System.Windows.Forms;
using ZaldeRix;
using System.Collections.Generic;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.Invoice
{
    /// <summary>
    /// 发票基础信息设置
    /// </summary>
    public class UBaseSet : UserControl
    {
        /// <summary>
        /// Working copy of all configurations; every handler reads or edits this list, and saving
        /// serializes it whole.
        /// </summary>
        List<Invoice_config_data> configs;//发发票配置集合

        /// <summary>
        /// Certificate file chosen in the file dialog; it stays set after an add, so later adds
        /// copy it again.
        /// </summary>
        string select_cert_path;//选择的证书
        #region---窗口元素相关
        /// <summary>
        /// Container disposed in Dispose; it stays null unless components are registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btn_enter;
        private GroupBox groupBox1;
        private Panel panel1;
        private Label label10;
        /// <summary>
        /// Grid whose first column is bound to branch_no; the click handlers read that cell to find
        /// the matching entry in configs.
        /// </summary>
        private DataGridView dg_mchs;
        private Label label1;
        private TextBox tb_head_no;
        private Label label2;
        private TextBox tb_head_name;
        /// <summary>
        /// Its SelectedValue is the branch key, used both as the config key and as the certificate
        /// folder name.
        /// </summary>
        private ComboBox cmb_branch_type;
        private Label label11;
        private Label label4;
        private ComboBox cmb_invoice_type;
        private Label label3;
        private TextBox tb_org_code;
        private Label label5;
        /// <summary>
        /// Read-only box, filled only by the file dialog or by clicking a grid row.
        /// </summary>
        private TextBox tb_cert_path;
        private Label label6;
        private TextBox tb_cert_pwd;
        private Button btn_select_cert;
        private Button btn_add;
        private GroupBox groupBox2;
        private TextBox tb_appid;
        private Label label7;
        private DataGridViewTextBoxColumn user_branch;
        private DataGridViewTextBoxColumn head_no;
        private DataGridViewTextBoxColumn head_name;
        private DataGridViewTextBoxColumn invoice_type;
        private DataGridViewTextBoxColumn org_code;
        private DataGridViewTextBoxColumn appid;
        private DataGridViewTextBoxColumn cert_path;
        private DataGridViewTextBoxColumn cert_pwd;
        #endregion


        public UBaseSet()
        {
            InitializeComponent();

            // Set before the try so that a failed settings read or an empty JSON still leaves an
            // empty list for the handlers.
            select_cert_path = "";
            configs = new List<Invoice_config_data>();

            try
            {
                string err = "";
                List<ListSource> branchs = null;//业务服务下的
                // branchs is filled through the ref parameter; if the call fails, the combo box is
                // left without a data source.
                if (BaseHelper._BaseHelper.GetBranchList(ref branchs, ref err))
                {
                    // Members are set before DataSource so items show Value and SelectedValue
                    // returns Key.
                    cmb_branch_type.DisplayMember = "Value";
                    cmb_branch_type.ValueMember = "Key";
                    cmb_branch_type.DataSource = branchs;
                }
                // A single option built from an anonymous type, matching the Key/Value members set
                // on this combo box.
                cmb_invoice_type.DataSource = new[] { new { Key = "51", Value = "开具电子普通发票" } };

                #region//读取发票配置
                string json = null;
                // On failure the error text is shown and the grid stays unbound.
                if (!BaseHelper._BaseHelper.GetDatabaseSettingInfo(ref json, ref err))
                {
                    MessageBox.Show(err);
                    return;
                }
                if (string.IsNullOrEmpty(json))
                {
                    return;
                }
                // If parsing yields null, configs is null from here on and the raw JSON is shown.
                configs = ZaldeRix.JsonTools.JavaJsonToObject<List<Invoice_config_data>>(json);
                if (configs == null)
                {
                    MessageBox.Show("发票配置加载异常：" + json);
                    return;
                }
                #endregion
                #region//绑定数据

                // Binds the list itself; later handlers rebind to FindAll copies so the grid
                // refreshes.
                dg_mchs.DataSource = configs;
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化异常:" + ex.ToString());
            }
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // Refuses to write an empty list, which is the state after a failed or empty load.
                if(configs.Count==0)
                {
                    MessageBox.Show("未配置任何抬头信息！");
                    return;
                }
                // Entries hidden from the grid for an empty branch_no are still serialized here.
                string json = ZaldeRix.JsonTools.JavaObjectToJson(configs);

                string err = "";
                // On failure it returns with no message and leaves the form's DialogResult
                // unchanged.
                if (!BaseHelper._BaseHelper.SaveSetting(json, ref err))
                {
                    return;
                }
                (this.FindForm()).DialogResult= DialogResult.OK;
                // Shows whatever text SaveSetting placed in err after a successful save.
                MessageBox.Show(err);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 选择证书路径
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PFX证书文件*.pfx|*.pfx|证书文件*.cert|*.cert";
            // On OK the path is kept for btn_add_Click to copy; on cancel the earlier choice and
            // text stay.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                select_cert_path = ofd.FileName;
            }
            else
            {
                return;
            }
            tb_cert_path.Text = ofd.FileName;
        }
       

        //添加配置
        private void btn_add_Click(object sender, EventArgs e)
        {
            try
            {
                string err = "";
                string desc_file_path = "";

                // Only the tax number and the header name are checked; the other fields may be
                // empty.
                if (string.IsNullOrEmpty(tb_head_no.Text))
                {
                    MessageBox.Show("发票抬头税号,不能为空!");
                    return;
                }
                if (string.IsNullOrEmpty(tb_head_name.Text))
                {
                    MessageBox.Show("发票抬头名称,不能为空!");
                    return;
                }
                Invoice_config_data config = new Invoice_config_data()
                {
                    invoice_head_no= tb_head_no.Text,
                    invoice_head_name= tb_head_name.Text,
                    invoice_org_code = tb_org_code.Text,
                    invoice_type = cmb_invoice_type.SelectedValue.ToString(),
                    branch_no= cmb_branch_type.SelectedValue.ToString(),
                    appid = tb_appid.Text,
                };
                // With a newly chosen file, a password is required and the file is copied under
                // the program folder.
                if (!string.IsNullOrEmpty(select_cert_path))
                {
                    if (string.IsNullOrEmpty(tb_cert_pwd.Text))
                    {
                        MessageBox.Show("证书密码,不能为空!");
                        return;
                    }
                    // The destination depends on the branch, so for a branch key of 01 the target
                    // is Cert/01/cert.pfx, and a later add for that branch writes to the same
                    // name.
                    if (FileHelper.CopyFileToStartPath(select_cert_path, "Cert/"+ cmb_branch_type.SelectedValue + "/cert.pfx", ref desc_file_path, ref err))
                    {
                        config.cert_file_path = desc_file_path;
                    }
                    else
                    {
                        MessageBox.Show("拷贝证书文件时异常：" + err);
                        return;
                    }
                }
                else
                {
                    // Without a new file, the path already in the box is reused, for example one
                    // loaded by clicking a grid row.
                    config.cert_file_path = tb_cert_path.Text;
                }
                config.cert_file_pwd = tb_cert_pwd.Text;
                // Removes any entry for this branch before adding, so the list keeps one entry per
                // branch_no.
                if (configs.Exists(a => a.branch_no == cmb_branch_type.SelectedValue.ToString()))
                {
                    configs.RemoveAll(a => a.branch_no == cmb_branch_type.SelectedValue.ToString());
                }
                configs.Add(config);
                // FindAll returns a new list, which makes the grid rebind; entries with an empty
                // branch_no stay in configs but are not shown.
                dg_mchs.DataSource = configs.FindAll(a => !string.IsNullOrEmpty(a.branch_no));
            }
            catch (Exception ex)
            {
                MessageBox.Show("添加时异常：" + ex.Message);
            }
        }

        //选择当前节点 将信息填充
        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null)
                return;
            if (dg_mchs.SelectedCells.Count <= 0)
                return;
            // Cells[0] is the branch_no column, so the row maps back to its entry by key.
            Invoice_config_data config = configs.Find(a => a.branch_no == dg_mchs.Rows[dg_mchs.SelectedCells[0].RowIndex].Cells[0].Value.ToString());
            // Selecting by value picks the branch item whose Key equals the stored branch_no.
            cmb_branch_type.SelectedValue = config.branch_no;
            tb_head_no.Text = config.invoice_head_no;
            tb_head_name.Text = config.invoice_head_name;
            tb_org_code.Text = config.invoice_org_code;
            cmb_invoice_type.SelectedValue = config.invoice_type;
            tb_cert_path.Text = config.cert_file_path;
            tb_cert_pwd.Text = config.cert_file_pwd;
            tb_appid.Text = config.appid;
        }
        //选择当前节点 点击双击删除
        private void dg_mchs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null)
                return;
            if (dg_mchs.SelectedCells.Count <= 0)
                return;
            // RowIndex is zero-based, so one is added to show the row number as the user sees it,
            // e.g. index 0 shows as 1.
            if (MessageBox.Show("确定要移除该行配置吗？"+(dg_mchs.SelectedCells[0].RowIndex+1)+"行", "编辑配置", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Removes every entry with that branch_no, then rebinds as in btn_add_Click.
                configs.RemoveAll(a => a.branch_no == dg_mchs.Rows[dg_mchs.SelectedCells[0].RowIndex].Cells[0].Value.ToString());
                dg_mchs.DataSource = configs.FindAll(a => !string.IsNullOrEmpty(a.branch_no));
            }
        }


        #region---窗口元素
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the components; the base class then releases the
            // control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_enter = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dg_mchs = new System.Windows.Forms.DataGridView();
            this.user_branch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.head_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.head_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invoice_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.appid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cert_path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cert_pwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tb_appid = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmb_branch_type = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmb_invoice_type = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_org_code = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_cert_path = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_cert_pwd = new System.Windows.Forms.TextBox();
            this.btn_select_cert = new System.Windows.Forms.Button();
            this.btn_add = new System.Windows.Forms.Button();
            this.tb_head_no = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_head_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(344, 573);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(118, 40);
            this.btn_enter.TabIndex = 137;
            this.btn_enter.Text = "保存配置信息";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(870, 291);
            this.groupBox1.TabIndex = 138;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已有配置";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.dg_mchs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 271);
            this.panel1.TabIndex = 0;
            // 
            // dg_mchs
            // 
            this.dg_mchs.AllowUserToAddRows = false;
            this.dg_mchs.BackgroundColor = System.Drawing.Color.White;
            this.dg_mchs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_mchs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.user_branch,
            this.head_no,
            this.head_name,
            this.invoice_type,
            this.org_code,
            this.appid,
            this.cert_path,
            this.cert_pwd});
            this.dg_mchs.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg_mchs.GridColor = System.Drawing.SystemColors.Control;
            this.dg_mchs.Location = new System.Drawing.Point(0, 0);
            this.dg_mchs.Name = "dg_mchs";
            this.dg_mchs.RowTemplate.Height = 23;
            this.dg_mchs.Size = new System.Drawing.Size(864, 243);
            this.dg_mchs.TabIndex = 112;
            this.dg_mchs.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseClick);
            this.dg_mchs.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseDoubleClick);
            // 
            // user_branch
            // 
            this.user_branch.DataPropertyName = "branch_no";
            this.user_branch.HeaderText = "服务编号";
            this.user_branch.Name = "user_branch";
            this.user_branch.ReadOnly = true;
            // 
            // head_no
            // 
            this.head_no.DataPropertyName = "invoice_head_no";
            this.head_no.HeaderText = "发票抬头税号";
            this.head_no.Name = "head_no";
            this.head_no.ReadOnly = true;
            this.head_no.Width = 150;
            // 
            // head_name
            // 
            this.head_name.DataPropertyName = "invoice_head_name";
            this.head_name.HeaderText = "发票抬头名称";
            this.head_name.Name = "head_name";
            this.head_name.ReadOnly = true;
            this.head_name.Width = 150;
            // 
            // invoice_type
            // 
            this.invoice_type.DataPropertyName = "invoice_type";
            this.invoice_type.HeaderText = "发票类型";
            this.invoice_type.Name = "invoice_type";
            this.invoice_type.ReadOnly = true;
            // 
            // org_code
            // 
            this.org_code.DataPropertyName = "invoice_org_code";
            this.org_code.HeaderText = "机构代码";
            this.org_code.Name = "org_code";
            this.org_code.ReadOnly = true;
            // 
            // appid
            // 
            this.appid.DataPropertyName = "appid";
            this.appid.HeaderText = "APPID";
            this.appid.Name = "appid";
            this.appid.ReadOnly = true;
            // 
            // cert_path
            // 
            this.cert_path.DataPropertyName = "cert_file_path";
            this.cert_path.HeaderText = "证书路径";
            this.cert_path.Name = "cert_path";
            this.cert_path.ReadOnly = true;
            this.cert_path.Width = 150;
            // 
            // cert_pwd
            // 
            this.cert_pwd.DataPropertyName = "cert_file_pwd";
            this.cert_pwd.HeaderText = "证书密码";
            this.cert_pwd.Name = "cert_pwd";
            this.cert_pwd.ReadOnly = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(3, 246);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(365, 12);
            this.label10.TabIndex = 113;
            this.label10.Text = "双击选择要移除的行，选中行后单击可查看其配置项";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmb_branch_type);
            this.groupBox2.Controls.Add(this.btn_add);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btn_select_cert);
            this.groupBox2.Controls.Add(this.tb_head_no);
            this.groupBox2.Controls.Add(this.cmb_invoice_type);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tb_org_code);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tb_head_name);
            this.groupBox2.Controls.Add(this.tb_appid);
            this.groupBox2.Controls.Add(this.tb_cert_pwd);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tb_cert_path);
            this.groupBox2.Location = new System.Drawing.Point(19, 309);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(845, 225);
            this.groupBox2.TabIndex = 146;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "集团客户";
            // 
            // tb_appid
            // 
            this.tb_appid.Location = new System.Drawing.Point(512, 51);
            this.tb_appid.Name = "tb_appid";
            this.tb_appid.Size = new System.Drawing.Size(253, 21);
            this.tb_appid.TabIndex = 140;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(423, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 139;
            this.label7.Text = "APPID(选填)";
            // 
            // cmb_branch_type
            // 
            this.cmb_branch_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_branch_type.FormattingEnabled = true;
            this.cmb_branch_type.Location = new System.Drawing.Point(144, 20);
            this.cmb_branch_type.Name = "cmb_branch_type";
            this.cmb_branch_type.Size = new System.Drawing.Size(253, 20);
            this.cmb_branch_type.TabIndex = 143;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(49, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 142;
            this.label11.Text = "* 业务服务类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(417, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 142;
            this.label4.Text = "* 发票文件类型";
            // 
            // cmb_invoice_type
            // 
            this.cmb_invoice_type.DisplayMember = "Value";
            this.cmb_invoice_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_invoice_type.FormattingEnabled = true;
            this.cmb_invoice_type.Items.AddRange(new object[] {
            "开具电子普通发票"});
            this.cmb_invoice_type.Location = new System.Drawing.Point(512, 20);
            this.cmb_invoice_type.Name = "cmb_invoice_type";
            this.cmb_invoice_type.Size = new System.Drawing.Size(253, 20);
            this.cmb_invoice_type.TabIndex = 143;
            this.cmb_invoice_type.ValueMember = "Key";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(61, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 139;
            this.label3.Text = "* 机构组织代码";
            // 
            // tb_org_code
            // 
            this.tb_org_code.Location = new System.Drawing.Point(144, 51);
            this.tb_org_code.Name = "tb_org_code";
            this.tb_org_code.Size = new System.Drawing.Size(253, 21);
            this.tb_org_code.TabIndex = 140;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(85, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 139;
            this.label5.Text = "证书路径";
            // 
            // tb_cert_path
            // 
            this.tb_cert_path.Location = new System.Drawing.Point(144, 83);
            this.tb_cert_path.Name = "tb_cert_path";
            this.tb_cert_path.ReadOnly = true;
            this.tb_cert_path.Size = new System.Drawing.Size(212, 21);
            this.tb_cert_path.TabIndex = 140;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(453, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 139;
            this.label6.Text = "证书密码";
            // 
            // tb_cert_pwd
            // 
            this.tb_cert_pwd.Location = new System.Drawing.Point(512, 82);
            this.tb_cert_pwd.Name = "tb_cert_pwd";
            this.tb_cert_pwd.Size = new System.Drawing.Size(253, 21);
            this.tb_cert_pwd.TabIndex = 140;
            // 
            // btn_select_cert
            // 
            this.btn_select_cert.Location = new System.Drawing.Point(355, 82);
            this.btn_select_cert.Name = "btn_select_cert";
            this.btn_select_cert.Size = new System.Drawing.Size(42, 23);
            this.btn_select_cert.TabIndex = 144;
            this.btn_select_cert.Text = "...";
            this.btn_select_cert.UseVisualStyleBackColor = true;
            this.btn_select_cert.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(325, 179);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(123, 25);
            this.btn_add.TabIndex = 145;
            this.btn_add.Text = "设为默认信息";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // tb_head_no
            // 
            this.tb_head_no.Location = new System.Drawing.Point(144, 117);
            this.tb_head_no.Name = "tb_head_no";
            this.tb_head_no.Size = new System.Drawing.Size(253, 21);
            this.tb_head_no.TabIndex = 140;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 139;
            this.label2.Text = "* 发票抬头名称";
            // 
            // tb_head_name
            // 
            this.tb_head_name.Location = new System.Drawing.Point(144, 152);
            this.tb_head_name.Name = "tb_head_name";
            this.tb_head_name.Size = new System.Drawing.Size(253, 21);
            this.tb_head_name.TabIndex = 140;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 139;
            this.label1.Text = "* 发票抬头税号";
            // 
            // UBaseSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.Size = new System.Drawing.Size(870, 658);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        #endregion
    }
}
