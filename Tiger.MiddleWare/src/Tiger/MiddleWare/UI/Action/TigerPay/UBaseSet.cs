/*
 * A settings panel for TigerPay that loads the saved TigerPaySettingInfo into one tab per provider
 * (ccb, fy, ls, cib) and writes a fresh one back on save. The tab that is selected when saving
 * decides first_pay and which fields must be filled in. The constructor starts with only tab_ls
 * showing and adds back the tab named by the saved first_pay. On the ls tab, branch-number to
 * merchant rows are edited in dg_mchs through cmb_branch_type and tb_ls_mchid: clicking a row
 * loads it into those editors, the add button inserts or updates a row, and double-clicking
 * deletes one. Saving takes both URLs from system options, checks the selected tab, saves through
 * TigerPayHelper and, for ls only, calls WCFClient.EditPayParameter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;
using System.Collections.Generic;
using System.ServiceProcess;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerPay
{
    /// <summary>
    /// The tab pages removed from tabControl1 stay alive as fields, so the constructor and
    /// tabControl1_DoubleClick can add them back later.
    /// </summary>
    public class UBaseSet : UserControl
    {
        /// <summary>
        /// 基本设置界面
        /// </summary>
        public UBaseSet()
        {
            string strErr = string.Empty;

            InitializeComponent();

            try
            {
                //默认只显示新网数据
                this.tabControl1.SelectedTab = this.tab_ls;
                // After these removals only tab_ls is shown; a tab is re-added only by the
                // first_pay switch below or, for tab_cib, by double-clicking the tab strip.
                this.tabControl1.TabPages.Remove(this.tab_ccb);
                this.tabControl1.TabPages.Remove(this.tab_fy);
                this.tabControl1.TabPages.Remove(this.tab_cib);
                //加载银行联行行号下拉框
                List<ListSource> items = new List<ListSource>();
                // The combo is bound only if the branch list loads; if it fails, the combo is left
                // unbound and strErr is not shown.
                if (TigerPayHelper._TigerPayHelper.GetBranchList(ref items, ref strErr))
                {
                    this.cmb_branch_type.DataSource = items;
                    this.cmb_branch_type.DisplayMember = "PropertyShow";
                    this.cmb_branch_type.ValueMember = "PropertyValue";
                }

                TigerPaySettingInfo setting_info;
                if (TigerPayHelper._TigerPayHelper.GetDatabaseTigerPayInfo(out setting_info, ref strErr))
                {
                    if (!string.IsNullOrEmpty(setting_info.MiddleWareUrl))
                    {
                        cb_OpenBranch.Checked = setting_info.IsOpenBranch;

                        this.tb_ccb_branchno.Text = setting_info.ccb_branchno;
                        this.tb_ccb_mchid.Text = setting_info.ccb_mchid;
                        this.tb_ccb_posid.Text = setting_info.ccb_posid;
                        this.rtb_ccb_key.Text = setting_info.ccb_mchkey;

                        this.tb_fy_mchid.Text = setting_info.fy_mchid;

                        this.tb_ls_mchid.Text = setting_info.ls_mchid;

                        this.tb_cib_mchid.Text = setting_info.cib_mchid;

                        cb_nouploadItem.Checked = setting_info.nouploaditem;

                        this.tb_cib_mchkey.Text = setting_info.cib_mchkey;

                        var firstpay = setting_info.first_pay;
                        // An unknown or empty first_pay matches no case, so tab_ls stays selected
                        // and is the only tab shown.
                        switch (firstpay)
                        {
                            case "ccb":
                                if (!this.tabControl1.TabPages.Contains(this.tab_ccb))
                                {
                                    this.tabControl1.TabPages.Add(this.tab_ccb);
                                }
                                this.tabControl1.SelectedTab = this.tab_ccb;
                                break;

                            case "fy":
                                if (!this.tabControl1.TabPages.Contains(this.tab_fy))
                                {
                                    this.tabControl1.TabPages.Add(this.tab_fy);
                                }
                                this.tabControl1.SelectedTab = this.tab_fy;
                                break;

                            case "ls":
                                this.tabControl1.SelectedTab = this.tab_ls;
                                if (this.tabControl1.TabPages.Contains(this.tab_cib))
                                {
                                    this.tabControl1.TabPages.Remove(this.tab_cib);
                                }
                                if (this.tabControl1.TabPages.Contains(this.tab_ccb))
                                {
                                    this.tabControl1.TabPages.Remove(this.tab_ccb);
                                }
                                if (this.tabControl1.TabPages.Contains(this.tab_fy))
                                {
                                    this.tabControl1.TabPages.Remove(this.tab_fy);
                                }
                                break;

                            case "cib":
                                if (!this.tabControl1.TabPages.Contains(this.tab_cib))
                                {
                                    this.tabControl1.TabPages.Add(this.tab_cib);
                                }
                                this.tabControl1.SelectedTab = this.tab_cib;
                                break;
                        }

                        if (!string.IsNullOrEmpty(setting_info.MiddleWareUrl))
                        {
                            this.tb_MiddleWareUrl.Text = setting_info.MiddleWareUrl;
                        }

                        if (!string.IsNullOrEmpty(setting_info.BranchMiddleWareUrl))
                        {
                            tb_BranchMidderWareUrl.Text = setting_info.BranchMiddleWareUrl;
                        }
                        // Each dictionary entry becomes one grid row. The value is trimmed, split
                        // on commas and only its first part is shown; for example, key " 105 "
                        // with value "m1,m2" becomes the row ("105", "m1").
                        if (setting_info.ls_branch_machs != null && setting_info.ls_branch_machs.Count > 0)
                        {
                            foreach (var key in setting_info.ls_branch_machs.Keys)
                            {
                                var values = setting_info.ls_branch_machs[key].Trim().Split(new char[] { ',' });

                                DataGridViewRow row = new DataGridViewRow();
                                //联行号、机构号
                                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                cell.Value = key.Trim();
                                row.Cells.Add(cell);

                                cell = new DataGridViewTextBoxCell();
                                cell.Value = values.Length > 0 ? values[0] : "";
                                row.Cells.Add(cell);

                                dg_mchs.Rows.Add(row);
                            }
                        }
                    }

                    // Setting Checked here can raise cb_OpenBranch_CheckedChanged, and the button
                    // is also set directly so the two match even when Checked does not change.
                    btn_selectBranch.Enabled = cb_OpenBranch.Checked = setting_info.IsOpenBranch;
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves the panel partly filled and shows the full exception text.
                MessageBox.Show("基本设置界面异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Validates, builds a new settings object from every control and saves it, so the hidden
        /// tabs' text boxes are saved too.
        /// </summary>
        private void btn_enter_Click(object sender, EventArgs e)
        {
            string strErr = "", strTigerPayUrl, strBranchMidderWareUrl, strMchid, strResult;
            int index = 0;

            // Both URLs are taken from system options, not from the disabled text boxes; the text
            // boxes are only compared against these values.
            strTigerPayUrl = GlobalHelper._Global.GetSysOptionValue("TigerPay", "");
            strBranchMidderWareUrl = GlobalHelper._Global.GetSysOptionValue("tigermid", "");

            if (string.IsNullOrEmpty(strTigerPayUrl))
            {
                MessageBox.Show("对接程序不能为空");
                return;
            }

            if (!strTigerPayUrl.Contains(this.tb_MiddleWareUrl.Text))
            {
                if (DialogResult.No == MessageBox.Show("对接程序地址将变为  " + strTigerPayUrl + "  确定要更改？", "警告", MessageBoxButtons.YesNo))
                {
                    return;
                }
            }

            // The branch URL is checked only when branch use is on, but it is stored in either
            // case.
            if (cb_OpenBranch.Checked)
            {
                if (string.IsNullOrEmpty(strBranchMidderWareUrl))
                {
                    MessageBox.Show("银行本地对接程序不能为空");
                    return;
                }

                if (!strBranchMidderWareUrl.Contains(this.tb_BranchMidderWareUrl.Text))
                {
                    if (DialogResult.No == MessageBox.Show("银行本地对接程序地址将变为  " + strBranchMidderWareUrl + "  确定要更改？", "警告", MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                }
            }

            strBranchMidderWareUrl = strBranchMidderWareUrl.Replace("/Outside/TigerPay/TigerPayServer.asmx", "");
            strMchid = "ls";

            // The selected tab chooses first_pay and which fields are required; any tab other than
            // ccb, fy or cib falls to the ls branch.
            if (this.tabControl1.SelectedTab == this.tab_ccb)
            {
                if (string.IsNullOrEmpty(this.tb_ccb_posid.Text) || string.IsNullOrEmpty(this.tb_ccb_mchid.Text) || string.IsNullOrEmpty(this.rtb_ccb_key.Text))
                {
                    MessageBox.Show("请填写建行商户号、POSID和秘钥,才能使用建行生态助手");
                    return;
                }

                strMchid = "ccb";
            }
            else if (this.tabControl1.SelectedTab == this.tab_fy)
            {
                if (string.IsNullOrEmpty(this.tb_fy_mchid.Text))
                {
                    MessageBox.Show("请填写富友商户号,才能使用富友生活助手,请填写[富友支付生活助手]商户客户号");
                    return;
                }

                strMchid = "fy";
            }
            else if (this.tabControl1.SelectedTab == this.tab_cib)
            {
                if (string.IsNullOrEmpty(this.tb_cib_mchid.Text) || string.IsNullOrEmpty(this.tb_cib_mchkey.Text))
                {
                    MessageBox.Show("请填写商户号和秘钥,才能使用建行生活助手");
                    return;
                }

                strMchid = "cib";
            }
            else
            {
                // Text still in tb_ls_mchid is pushed into the grid before the row count is
                // checked; if no branch type is chosen, that call shows its prompt and saving
                // carries on.
                if (!string.IsNullOrEmpty(this.tb_ls_mchid.Text))
                {
                    btn_add_mch_Click(sender, e);
                }

                // AllowUserToAddRows is false, so Rows.Count counts only real rows and never the
                // blank new-row placeholder.
                if (dg_mchs.Rows.Count == 0)
                {
                    MessageBox.Show("请填写商户号,才能使用新网生活助手");
                    return;
                }

                strMchid = "ls";
            }

            TigerPaySettingInfo setting_info = new TigerPaySettingInfo();

            setting_info.BranchMiddleWareUrl = strBranchMidderWareUrl + "/Outside/TigerPay/TigerPayServer.asmx";
            setting_info.MiddleWareUrl = strTigerPayUrl + "/Outside/TigerPay/TigerPayServer.asmx";
            setting_info.IsOpenBranch = cb_OpenBranch.Checked;
            setting_info.ccb_branchno = this.tb_ccb_branchno.Text;
            setting_info.ccb_mchid = this.tb_ccb_mchid.Text;

            setting_info.ccb_mchkey = this.rtb_ccb_key.Text;

            setting_info.ccb_posid = this.tb_ccb_posid.Text;

            setting_info.fy_mchid = this.tb_fy_mchid.Text;

            setting_info.ls_mchid = this.tb_ls_mchid.Text;

            setting_info.cib_mchid = this.tb_cib_mchid.Text;

            setting_info.cib_mchkey = this.tb_cib_mchkey.Text;

            setting_info.first_pay = strMchid;

            setting_info.nouploaditem = cb_nouploadItem.Checked;

            setting_info.ls_branch_machs = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key. btn_add_mch_Click updates a row that has
            // the same key instead of adding a second one.
            while (index < dg_mchs.Rows.Count)
            {
                string key = dg_mchs.Rows[index].Cells[0].Value.ToString();
                string value = dg_mchs.Rows[index].Cells[1].Value.ToString();
                setting_info.ls_branch_machs.Add(key, value);
                index++;
            }

            // Only the ls provider pushes parameters through WCFClient. Success needs both a true
            // return and a result containing "成功", and only then is the form closed.
            if (TigerPayHelper._TigerPayHelper.SaveTigerPaySetting(setting_info, ref strErr))
            {
                if (strMchid == "ls")
                {
                    strResult = "";
                    if (WCFClient.EditPayParameter("Jalrerix.TigerPay", ref strResult, 1) && strResult.Contains("成功"))
                    {
                        MessageBox.Show("设置成功，对接程序已发送重启指令");
                        this.FindForm().Close();
                    }
                    else
                    {
                        MessageBox.Show("对接程序参数设置失败：" + strResult);
                    }
                }
                else
                {
                    MessageBox.Show("设置成功，对接程序已发送重启指令");
                    // Setting the host form's DialogResult closes it when it was shown modally.
                    this.FindForm().DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageBox.Show(strErr);
            }
        }

        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            // The button is already disabled while the box is unchecked; this check also stops
            // programmatic clicks.
            if (cb_OpenBranch.Checked)
            {
                // The download dialog always opens for the 泰格PAY tool type, whichever tab is
                // selected. Its result is not used.
                FrmBranchDownData frm = new FrmBranchDownData(OpenToolType.泰格PAY);
                frm.StartPosition = FormStartPosition.CenterScreen;
                var dr = frm.ShowDialog();
            }
        }

        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the download button in step with the checkbox, including when the constructor
            // sets Checked.
            btn_selectBranch.Enabled = cb_OpenBranch.Checked;
        }

        /// <summary>
        /// Inserts or updates a row keyed by the combo's SelectedValue. An existing key only has
        /// its merchant id replaced and the text box is kept; a new key adds a row and clears the
        /// text box. For example, with the row ("A","1"), choosing A and typing "2" turns it into
        /// ("A","2").
        /// </summary>
        private void btn_add_mch_Click(object sender, EventArgs e)
        {
            int index = 0;
            DataGridViewRow row;
            DataGridViewTextBoxCell cell;

            if (cmb_branch_type.SelectedValue == null)
            {
                MessageBox.Show("请选择扫码支付类型");
                return;
            }

            // A linear scan over column 0, compared as strings, finds an existing row for the
            // selected branch value.
            while (index < dg_mchs.Rows.Count)
            {
                if (dg_mchs.Rows[index].Cells[0].Value.ToString() == cmb_branch_type.SelectedValue.ToString())
                {
                    dg_mchs.Rows[index].Cells[1].Value = tb_ls_mchid.Text.Trim();
                    return;
                }

                index++;
            }

            row = new DataGridViewRow();
            //联行号、机构号
            cell = new DataGridViewTextBoxCell();
            cell.Value = cmb_branch_type.SelectedValue.ToString();
            row.Cells.Add(cell);

            //联行号、机构号
            cell = new DataGridViewTextBoxCell();
            cell.Value = tb_ls_mchid.Text.Trim();
            row.Cells.Add(cell);

            dg_mchs.Rows.Add(row);

            tb_ls_mchid.Text = "";
        }

        /// <summary>
        /// A double-click also raises the click handler first, so the editors already hold this
        /// row. The row index is shown 1-based in the prompt, and the row of the first selected
        /// cell is removed.
        /// </summary>
        private void dg_mchs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dg_mchs.SelectedCells != null)
            {
                if (this.dg_mchs.SelectedCells.Count > 0)
                {
                    if (MessageBox.Show("确定要删除第" + (this.dg_mchs.SelectedCells[0].RowIndex + 1) + "行吗", "确定", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.dg_mchs.Rows.RemoveAt(this.dg_mchs.SelectedCells[0].RowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the clicked row back into the combo and text box, so pressing the add button
        /// afterwards updates that row.
        /// </summary>
        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dg_mchs.SelectedCells != null)
            {
                if (this.dg_mchs.SelectedCells.Count > 0)
                {
                    var cell = this.dg_mchs.Rows[this.dg_mchs.SelectedCells[0].RowIndex];
                    cmb_branch_type.SelectedValue = (cell.Cells[0].Value).ToString();
                    tb_ls_mchid.Text = (cell.Cells[1].Value).ToString();
                }
            }
        }

        /// <summary>
        /// Re-adds the cib tab without selecting it; the ccb and fy tabs have no such shortcut
        /// here.
        /// </summary>
        private void tabControl1_DoubleClick(object sender, EventArgs e)
        {
            if (!this.tabControl1.TabPages.Contains(this.tab_cib))
            {
                this.tabControl1.TabPages.Add(this.tab_cib);
            }
        }

        private void btn_sync_url_Click(object sender, EventArgs e)
        {
            try
            {
                // Fills the disabled URL box from the same option that btn_enter_Click reads, so a
                // save straight after a sync skips the change prompt.
                this.tb_MiddleWareUrl.Text = GlobalHelper._Global.GetSysOptionValue("TigerPay", "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        // 释放所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            // components is disposed only if it was assigned; InitializeComponent here never
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout. The two URL boxes and the branch download button start disabled, so
        /// only loading, sync or the checkbox changes them. Both grid columns are read-only, so
        /// rows change only through the add button and double-click delete.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_BranchMidderWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cb_OpenBranch = new System.Windows.Forms.CheckBox();
            this.btn_selectBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_ccb_mchid = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tb_ccb_posid = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btn_enter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.rtb_ccb_key = new System.Windows.Forms.RichTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab_ccb = new System.Windows.Forms.TabPage();
            this.tb_ccb_branchno = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tab_fy = new System.Windows.Forms.TabPage();
            this.tb_fy_mchid = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tab_ls = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_add_mch = new System.Windows.Forms.Button();
            this.cmb_branch_type = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_ls_mchid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dg_mchs = new System.Windows.Forms.DataGridView();
            this.user_branch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mch_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tab_cib = new System.Windows.Forms.TabPage();
            this.tb_cib_mchkey = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tb_cib_mchid = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cb_nouploadItem = new System.Windows.Forms.CheckBox();
            this.tb_MiddleWareUrl = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_sync_url = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_ccb.SuspendLayout();
            this.tab_fy.SuspendLayout();
            this.tab_ls.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).BeginInit();
            this.tab_cib.SuspendLayout();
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
            this.groupBox1.Location = new System.Drawing.Point(30, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(891, 129);
            this.groupBox1.TabIndex = 95;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基础信息";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(308, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(407, 12);
            this.label2.TabIndex = 100;
            this.label2.Text = "（稍微多注意一下北京的时间，以免睡懒觉影响到这个电脑的运行时间），如果此电脑非示例优选后台服务器则填写IP地址";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 98;
            this.label8.Text = "银行本地对接程序";
            //
            // tb_BranchMidderWareUrl
            //
            this.tb_BranchMidderWareUrl.Enabled = false;
            this.tb_BranchMidderWareUrl.Location = new System.Drawing.Point(108, 58);
            this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
            this.tb_BranchMidderWareUrl.Size = new System.Drawing.Size(194, 21);
            this.tb_BranchMidderWareUrl.TabIndex = 99;
            this.tb_BranchMidderWareUrl.Text = "http://";
            //
            // label22
            //
            this.label22.ForeColor = System.Drawing.Color.Blue;
            this.label22.Location = new System.Drawing.Point(259, 96);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(210, 17);
            this.label22.TabIndex = 35;
            this.label22.Text = "联行号每月更换数据后会自动通知（无须手动下载）";
            //
            // cb_OpenBranch
            //
            this.cb_OpenBranch.AutoSize = true;
            this.cb_OpenBranch.Location = new System.Drawing.Point(110, 27);
            this.cb_OpenBranch.Name = "cb_OpenBranch";
            this.cb_OpenBranch.Size = new System.Drawing.Size(276, 16);
            this.cb_OpenBranch.TabIndex = 2;
            this.cb_OpenBranch.Text = "使用联行号（获取建行联行号配置支付点二维码）";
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
            this.btn_selectBranch.Text = "下载建行联行数据";
            this.btn_selectBranch.UseVisualStyleBackColor = true;
            this.btn_selectBranch.Click += new System.EventHandler(this.btn_selectBranch_Click);
            //
            // label9
            //
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(392, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(246, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = "在\"中国建设银行扫码付\"选取的分行代码";
            //
            // tb_ccb_mchid
            //
            this.tb_ccb_mchid.Location = new System.Drawing.Point(106, 45);
            this.tb_ccb_mchid.Name = "tb_ccb_mchid";
            this.tb_ccb_mchid.Size = new System.Drawing.Size(254, 21);
            this.tb_ccb_mchid.TabIndex = 85;
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(35, 48);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 84;
            this.label24.Text = "建行商户号";
            //
            // tb_ccb_posid
            //
            this.tb_ccb_posid.Location = new System.Drawing.Point(106, 207);
            this.tb_ccb_posid.Name = "tb_ccb_posid";
            this.tb_ccb_posid.Size = new System.Drawing.Size(254, 21);
            this.tb_ccb_posid.TabIndex = 80;
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(22, 125);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 12);
            this.label20.TabIndex = 79;
            this.label20.Text = "建行商户 KEY";
            //
            // btn_enter
            //
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(370, 527);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(118, 40);
            this.btn_enter.TabIndex = 92;
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 79;
            this.label3.Text = "建行 POSID";
            //
            // rtb_ccb_key
            //
            this.rtb_ccb_key.Location = new System.Drawing.Point(106, 80);
            this.rtb_ccb_key.Name = "rtb_ccb_key";
            this.rtb_ccb_key.Size = new System.Drawing.Size(254, 115);
            this.rtb_ccb_key.TabIndex = 96;
            this.rtb_ccb_key.Text = "";
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tab_ccb);
            this.tabControl1.Controls.Add(this.tab_fy);
            this.tabControl1.Controls.Add(this.tab_ls);
            this.tabControl1.Controls.Add(this.tab_cib);
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 25);
            this.tabControl1.Location = new System.Drawing.Point(30, 184);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(895, 297);
            this.tabControl1.TabIndex = 97;
            this.tabControl1.DoubleClick += new System.EventHandler(this.tabControl1_DoubleClick);
            //
            // tab_ccb
            //
            this.tab_ccb.BackColor = System.Drawing.Color.White;
            this.tab_ccb.Controls.Add(this.tb_ccb_branchno);
            this.tab_ccb.Controls.Add(this.tb_ccb_mchid);
            this.tab_ccb.Controls.Add(this.rtb_ccb_key);
            this.tab_ccb.Controls.Add(this.label20);
            this.tab_ccb.Controls.Add(this.label3);
            this.tab_ccb.Controls.Add(this.label4);
            this.tab_ccb.Controls.Add(this.tb_ccb_posid);
            this.tab_ccb.Controls.Add(this.label24);
            this.tab_ccb.Location = new System.Drawing.Point(4, 29);
            this.tab_ccb.Name = "tab_ccb";
            this.tab_ccb.Padding = new System.Windows.Forms.Padding(3);
            this.tab_ccb.Size = new System.Drawing.Size(887, 264);
            this.tab_ccb.TabIndex = 0;
            this.tab_ccb.Text = "建行生态助手";
            //
            // tb_ccb_branchno
            //
            this.tb_ccb_branchno.Location = new System.Drawing.Point(104, 10);
            this.tb_ccb_branchno.Name = "tb_ccb_branchno";
            this.tb_ccb_branchno.Size = new System.Drawing.Size(256, 21);
            this.tb_ccb_branchno.TabIndex = 85;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(60, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 84;
            this.label4.Text = "分行号";
            //
            // tab_fy
            //
            this.tab_fy.BackColor = System.Drawing.Color.White;
            this.tab_fy.Controls.Add(this.tb_fy_mchid);
            this.tab_fy.Controls.Add(this.label5);
            this.tab_fy.Location = new System.Drawing.Point(4, 29);
            this.tab_fy.Name = "tab_fy";
            this.tab_fy.Padding = new System.Windows.Forms.Padding(3);
            this.tab_fy.Size = new System.Drawing.Size(887, 264);
            this.tab_fy.TabIndex = 1;
            this.tab_fy.Text = "富友生活助手";
            //
            // tb_fy_mchid
            //
            this.tb_fy_mchid.Location = new System.Drawing.Point(104, 59);
            this.tb_fy_mchid.Name = "tb_fy_mchid";
            this.tb_fy_mchid.Size = new System.Drawing.Size(254, 21);
            this.tb_fy_mchid.TabIndex = 99;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 98;
            this.label5.Text = "建行商户号";
            //
            // tab_ls
            //
            this.tab_ls.Controls.Add(this.groupBox2);
            this.tab_ls.Location = new System.Drawing.Point(4, 29);
            this.tab_ls.Name = "tab_ls";
            this.tab_ls.Padding = new System.Windows.Forms.Padding(3);
            this.tab_ls.Size = new System.Drawing.Size(887, 264);
            this.tab_ls.TabIndex = 2;
            this.tab_ls.Text = "新网生活助手";
            this.tab_ls.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.btn_add_mch);
            this.groupBox2.Controls.Add(this.cmb_branch_type);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tb_ls_mchid);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.dg_mchs);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(881, 258);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "建行F2F支付 流量商户（建行 联行号-商户号 对应表）";
            //
            // btn_add_mch
            //
            this.btn_add_mch.Location = new System.Drawing.Point(104, 214);
            this.btn_add_mch.Name = "btn_add_mch";
            this.btn_add_mch.Size = new System.Drawing.Size(253, 25);
            this.btn_add_mch.TabIndex = 114;
            this.btn_add_mch.Text = "添加";
            this.btn_add_mch.UseVisualStyleBackColor = true;
            this.btn_add_mch.Click += new System.EventHandler(this.btn_add_mch_Click);
            //
            // cmb_branch_type
            //
            this.cmb_branch_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_branch_type.FormattingEnabled = true;
            this.cmb_branch_type.Location = new System.Drawing.Point(104, 150);
            this.cmb_branch_type.Name = "cmb_branch_type";
            this.cmb_branch_type.Size = new System.Drawing.Size(253, 20);
            this.cmb_branch_type.TabIndex = 113;
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(22, 153);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 112;
            this.label11.Text = "扫码支付类型";
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(363, 220);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(257, 12);
            this.label18.TabIndex = 111;
            this.label18.Text = "此功能只在示例优选使用";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(363, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(257, 12);
            this.label12.TabIndex = 111;
            this.label12.Text = "亿言、优粉粉、微信、支付宝、白名单、海淘";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(7, 127);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(365, 12);
            this.label10.TabIndex = 111;
            this.label10.Text = "说明：流量商户是示例优选针对各城市加盟店专用商户号，如有疑问，请联系网站运维";
            //
            // tb_ls_mchid
            //
            this.tb_ls_mchid.Location = new System.Drawing.Point(103, 184);
            this.tb_ls_mchid.Name = "tb_ls_mchid";
            this.tb_ls_mchid.Size = new System.Drawing.Size(254, 21);
            this.tb_ls_mchid.TabIndex = 101;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 188);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 100;
            this.label6.Text = "建行 KEY:";
            //
            // dg_mchs
            //
            this.dg_mchs.AllowUserToAddRows = false;
            this.dg_mchs.BackgroundColor = System.Drawing.Color.White;
            this.dg_mchs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_mchs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.user_branch,
            this.mch_id});
            this.dg_mchs.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg_mchs.GridColor = System.Drawing.SystemColors.Control;
            this.dg_mchs.Location = new System.Drawing.Point(3, 17);
            this.dg_mchs.Name = "dg_mchs";
            this.dg_mchs.RowTemplate.Height = 23;
            this.dg_mchs.Size = new System.Drawing.Size(875, 107);
            this.dg_mchs.TabIndex = 97;
            this.dg_mchs.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseClick);
            this.dg_mchs.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_mchs_CellMouseDoubleClick);
            //
            // user_branch
            //
            this.user_branch.HeaderText = "联行号";
            this.user_branch.Name = "user_branch";
            this.user_branch.ReadOnly = true;
            this.user_branch.Width = 360;
            //
            // mch_id
            //
            this.mch_id.HeaderText = "机构商户";
            this.mch_id.Name = "mch_id";
            this.mch_id.ReadOnly = true;
            this.mch_id.Width = 350;
            //
            // tab_cib
            //
            this.tab_cib.Controls.Add(this.tb_cib_mchkey);
            this.tab_cib.Controls.Add(this.label21);
            this.tab_cib.Controls.Add(this.tb_cib_mchid);
            this.tab_cib.Controls.Add(this.label19);
            this.tab_cib.Location = new System.Drawing.Point(4, 29);
            this.tab_cib.Name = "tab_cib";
            this.tab_cib.Padding = new System.Windows.Forms.Padding(3);
            this.tab_cib.Size = new System.Drawing.Size(887, 264);
            this.tab_cib.TabIndex = 3;
            this.tab_cib.Text = "建行生活助手";
            this.tab_cib.UseVisualStyleBackColor = true;
            //
            // tb_cib_mchkey
            //
            this.tb_cib_mchkey.Location = new System.Drawing.Point(104, 95);
            this.tb_cib_mchkey.Name = "tb_cib_mchkey";
            this.tb_cib_mchkey.Size = new System.Drawing.Size(254, 21);
            this.tb_cib_mchkey.TabIndex = 101;
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(40, 98);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 12);
            this.label21.TabIndex = 100;
            this.label21.Text = "秘钥：";
            //
            // tb_cib_mchid
            //
            this.tb_cib_mchid.Location = new System.Drawing.Point(104, 35);
            this.tb_cib_mchid.Name = "tb_cib_mchid";
            this.tb_cib_mchid.Size = new System.Drawing.Size(254, 21);
            this.tb_cib_mchid.TabIndex = 101;
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(34, 38);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 100;
            this.label19.Text = "商户号";
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(514, 541);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(185, 12);
            this.label15.TabIndex = 111;
            this.label15.Text = "此功能针对生态助手银行接漏单功能";
            //
            // cb_nouploadItem
            //
            this.cb_nouploadItem.AutoSize = true;
            this.cb_nouploadItem.ForeColor = System.Drawing.Color.Black;
            this.cb_nouploadItem.Location = new System.Drawing.Point(140, 487);
            this.cb_nouploadItem.Name = "cb_nouploadItem";
            this.cb_nouploadItem.Size = new System.Drawing.Size(606, 16);
            this.cb_nouploadItem.TabIndex = 112;
            this.cb_nouploadItem.Text = "无反扫功能（如果支付需要扫商品条码的钩上此选项";
            this.cb_nouploadItem.UseVisualStyleBackColor = true;
            //
            // tb_MiddleWareUrl
            //
            this.tb_MiddleWareUrl.Enabled = false;
            this.tb_MiddleWareUrl.Location = new System.Drawing.Point(138, 13);
            this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
            this.tb_MiddleWareUrl.Size = new System.Drawing.Size(196, 21);
            this.tb_MiddleWareUrl.TabIndex = 174;
            this.tb_MiddleWareUrl.Text = "http://";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 172;
            this.label1.Text = "对接程序";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(463, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(383, 12);
            this.label7.TabIndex = 173;
            this.label7.Text = "此功能可以实时更新最新的对接程序（为确保顺利支付，非特殊情况请点击此按钮更新";
            //
            // btn_sync_url
            //
            this.btn_sync_url.Location = new System.Drawing.Point(337, 12);
            this.btn_sync_url.Name = "btn_sync_url";
            this.btn_sync_url.Size = new System.Drawing.Size(121, 23);
            this.btn_sync_url.TabIndex = 175;
            this.btn_sync_url.Text = "更新对接程序";
            this.btn_sync_url.UseVisualStyleBackColor = true;
            this.btn_sync_url.Click += new System.EventHandler(this.btn_sync_url_Click);
            //
            // UBaseSet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_sync_url);
            this.Controls.Add(this.tb_MiddleWareUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cb_nouploadItem);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet";
            this.Size = new System.Drawing.Size(940, 621);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tab_ccb.ResumeLayout(false);
            this.tab_ccb.PerformLayout();
            this.tab_fy.ResumeLayout(false);
            this.tab_fy.PerformLayout();
            this.tab_ls.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_mchs)).EndInit();
            this.tab_cib.ResumeLayout(false);
            this.tab_cib.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Left null by InitializeComponent, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox cb_OpenBranch;
        private System.Windows.Forms.Button btn_selectBranch;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_ccb_mchid;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tb_ccb_posid;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btn_enter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox rtb_ccb_key;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_ccb;
        private System.Windows.Forms.TabPage tab_fy;
        private System.Windows.Forms.TextBox tb_fy_mchid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_ccb_branchno;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tab_ls;
        private System.Windows.Forms.TextBox tb_ls_mchid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Column 0 holds the branch value from cmb_branch_type and column 1 holds the merchant id;
        /// save reads them by these indexes.
        /// </summary>
        private System.Windows.Forms.DataGridView dg_mchs;
        private System.Windows.Forms.ComboBox cmb_branch_type;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridViewTextBoxColumn user_branch;
        private System.Windows.Forms.DataGridViewTextBoxColumn mch_id;
        private System.Windows.Forms.Button btn_add_mch;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tab_cib;
        private System.Windows.Forms.TextBox tb_cib_mchkey;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tb_cib_mchid;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox cb_nouploadItem;
        /// <summary>
        /// Shows the saved or synced middleware URL and is compared, not read, on save.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox tb_MiddleWareUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Shows the saved branch URL, including its suffix, for the containment check on save.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox tb_BranchMidderWareUrl;
        private System.Windows.Forms.Button btn_sync_url;
    }
}
