/*
 * Holds the WeChat payment settings panel: on creation it loads the branch-type list and the saved
 * settings into the checkboxes, URL boxes and a grid of branch, appid and two merchant ids. The
 * grid is the working state: clicking a row copies it into the edit fields, the add button updates
 * the row for the chosen branch or appends one, and a double click removes a row. Saving reads
 * both middleware URLs from system options, builds a settings object from the grid, stores it,
 * asks the remote service to reset the WeChat payment parameters and closes the host form.
 */
using System;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using TigerData.Client.Model;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Wechat
{
    public partial class UBaseSet : UserControl
    {
        /// <summary>
        /// Loads what it can; a failed branch list or settings read leaves those controls at their
        /// designer defaults, and any exception is shown in a message box.
        /// </summary>
        public UBaseSet()
        {
            string strError = "";
            InitializeComponent();
            try
            {
                var dataSource = new System.Collections.Generic.List<ListSource>();
                // The combo's Value is the key that the add and click handlers compare with, and
                // write into, the grid's first column.
                if (WechatHelper._WechatHelper.GetBranchList(ref dataSource, ref strError))
                {
                    this.cmb_branch_type.DataSource = dataSource;
                    this.cmb_branch_type.DisplayMember = "Name";
                    this.cmb_branch_type.ValueMember = "Value";
                }
                WechatSettingInfo wechatInfo;
                if (WechatHelper._WechatHelper.GetDatabaseWechatInfo(out wechatInfo, ref strError))
                {
                    // Text boxes, no-upload flag and grid rows are filled only when a stored main
                    // middleware URL exists.
                    if (!string.IsNullOrEmpty(wechatInfo.MiddleWareUrl))
                    {
                        this.cb_OpenBranch.Checked = wechatInfo.IsOpenBranch;
                        // The no-upload flag is taken only when a fee type was stored.
                        if (!string.IsNullOrEmpty(wechatInfo.FeeType))
                        {
                            this.cb_nouploadItem.Checked = wechatInfo.NoUploadItem;
                        }
                        if (!string.IsNullOrEmpty(wechatInfo.MiddleWareUrl))
                        {
                            this.tb_MiddleWareUrl.Text = wechatInfo.MiddleWareUrl;
                        }
                        if (!string.IsNullOrEmpty(wechatInfo.BranchMiddleWareUrl))
                        {
                            this.tb_BranchMidderWareUrl.Text = wechatInfo.BranchMiddleWareUrl;
                        }
                        if (wechatInfo.BranchWechats != null && wechatInfo.BranchWechats.Count > 0)
                        {
                            foreach (var item in wechatInfo.BranchWechats.Keys)
                            {
                                DataGridViewRow row = new DataGridViewRow();
                                // The stored value is "appid,mch1,mch2"; missing parts become
                                // empty cells, so "wx1,100" yields appid "wx1", mch1 "100" and an
                                // empty mch2.
                                string[] sourceserves = wechatInfo.BranchWechats[item].Trim().Split(',');
                                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                cell.Value = item.Trim();
                                row.Cells.Add(cell);
                                cell = new DataGridViewTextBoxCell();
                                cell.Value = sourceserves.Length > 0 ? sourceserves[0] : "";
                                row.Cells.Add(cell);
                                cell = new DataGridViewTextBoxCell();
                                cell.Value = sourceserves.Length > 1 ? sourceserves[1] : "";
                                row.Cells.Add(cell);
                                cell = new DataGridViewTextBoxCell();
                                cell.Value = sourceserves.Length > 2 ? sourceserves[2] : "";
                                row.Cells.Add(cell);
                                this.dg_mchs.Rows.Add(row);
                            }
                        }
                    }
                    // Runs even without a stored URL; Enabled is set directly because
                    // CheckedChanged does not fire when Checked keeps its value.
                    this.cb_OpenBranch.Checked = wechatInfo.IsOpenBranch;
                    this.btn_selectBranch.Enabled = wechatInfo.IsOpenBranch;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取微信配置出错：" + ex.ToString());
            }
        }

        #region 保存
        private void btn_enter_Click(object sender, EventArgs e)
        {
            string strError = "";
            // An entry typed into the merchant fields but not yet added is committed first,
            // updating or appending the grid row for the selected branch.
            if (!string.IsNullOrEmpty(this.tb_mch1_id.Text))
            {
                this.btn_add_mch_Click(sender, e);
            }
            if (this.dg_mchs.Rows.Count == 0)
            {
                MessageBox.Show("请添加微信商户信息。");
                return;
            }
            // The URLs saved are these system options, not the text in the boxes, which is only
            // compared against them.
            string middleWareUrl = GlobalHelper._Global.GetSysOptionValue("FIS1_PAYCENTERMWURL", "");
            string branchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("FIS1_APP_MIDDLE", "");
            if (string.IsNullOrEmpty(middleWareUrl))
            {
                MessageBox.Show("请先配置微信交易自动发起器地址。");
                return;
            }
            // Only a mismatch prompts; an empty text box never prompts, since every string
            // contains the empty string.
            if (!middleWareUrl.Contains(this.tb_MiddleWareUrl.Text))
            {
                if (MessageBox.Show("当前微信交易自动发起器地址与系统配置不一致，系统配置为：\r\n" + middleWareUrl + "\r\n是否继续保存？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            if (this.cb_OpenBranch.Checked)
            {
                if (string.IsNullOrEmpty(branchMiddleWareUrl))
                {
                    MessageBox.Show("机构-微信交易自动发起器地址没有配置。");
                    return;
                }
                if (!branchMiddleWareUrl.Contains(this.tb_BranchMidderWareUrl.Text))
                {
                    if (MessageBox.Show("当前机构-微信交易自动发起器地址与系统配置不一致，系统配置为：\r\n" + branchMiddleWareUrl + "\r\n是否继续保存？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }
            branchMiddleWareUrl = branchMiddleWareUrl.Replace("USEHOSPITALOPEN", "");
            WechatSettingInfo wi = new WechatSettingInfo()//微信基础信息
            {
                BranchMiddleWareUrl = branchMiddleWareUrl + "/",
                MiddleWareUrl = middleWareUrl + "/",
                IsOpenBranch = this.cb_OpenBranch.Checked,
                FeeType = "WXP",
                NoUploadItem = this.cb_nouploadItem.Checked
            };
            // Each grid row becomes one entry keyed by branch value with "appid,mch1,mch2", the
            // same format the constructor splits; the add handler keeps branch values unique,
            // which Dictionary.Add requires.
            wi.BranchWechats = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i < this.dg_mchs.Rows.Count; i++)
            {
                wi.BranchWechats.Add(this.dg_mchs.Rows[i].Cells[0].Value.ToString(), this.dg_mchs.Rows[i].Cells[1].Value.ToString() + "," + this.dg_mchs.Rows[i].Cells[2].Value.ToString() + "," + this.dg_mchs.Rows[i].Cells[3].Value.ToString());
            }
            var wechatHelper = WechatHelper._WechatHelper;
            if (!wechatHelper.SaveWechatSetting(wi, ref strError))
            {
                MessageBox.Show(strError);
                return;
            }
            string errx = "";
            // The settings are already saved here; the reset call must return true and its message
            // must contain the success text, otherwise the user is warned and the form stays open.
            if (!WCFClient.EditPayParameter("WECHAT", ref errx, 1) || !errx.Contains("成功"))
            {
                MessageBox.Show("重置微信信息参数错误，微信支付功能不能正常使用；请联系管理员。\r\n" + errx);
                return;
            }
            MessageBox.Show("保存成功。");
            // Closes the form that hosts this control.
            this.FindForm().Close();
        }
        #endregion

        #region 选择机构
        /// <summary>
        /// 选择机构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_selectBranch_Click(object sender, EventArgs e)
        {
            // Opens the branch download dialog for WeChat pay, modally and centred, only while
            // branch mode is on.
            if (this.cb_OpenBranch.Checked)
            {
                FrmBranchDownData frm = new FrmBranchDownData(OpenToolType.微信支付);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }
        #endregion

        #region 添加子机构
        /// <summary>
        /// 添加子机构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_add_mch_Click(object sender, EventArgs e)
        {
            DataGridViewTextBoxCell cell;
            DataGridViewRow row;
            // At least one merchant id is required; the appid may be empty.
            if (this.tb_mch1_id.Text.Trim() == "" && this.tb_mch2_id.Text.Trim() == "")
            {
                MessageBox.Show("请输入子商户号。");
                return;
            }
            // A row whose branch matches the combo's value is overwritten in place and the edit
            // fields are kept, so one branch never gets two rows.
            for (int i = 0; i < this.dg_mchs.Rows.Count; i++)
            {
                if (this.dg_mchs.Rows[i].Cells[0].Value.ToString() == this.cmb_branch_type.SelectedValue.ToString())
                {
                    this.dg_mchs.Rows[i].Cells[1].Value = this.tb_appid.Text.Trim();
                    this.dg_mchs.Rows[i].Cells[2].Value = this.tb_mch1_id.Text.Trim();
                    this.dg_mchs.Rows[i].Cells[3].Value = this.tb_mch2_id.Text.Trim();
                    return;
                }
            }
            // New rows follow the grid's column order: branch, appid, mch1, mch2.
            row = new DataGridViewRow();
            cell = new DataGridViewTextBoxCell();
            cell.Value = this.cmb_branch_type.SelectedValue.ToString();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = this.tb_appid.Text.Trim();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = this.tb_mch1_id.Text.Trim();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = this.tb_mch2_id.Text.Trim();
            row.Cells.Add(cell);
            this.dg_mchs.Rows.Add(row);
            // Fields are cleared only after an append, so a later save does not add the same entry
            // again.
            this.tb_appid.Text = "";
            this.tb_mch1_id.Text = "";
            this.tb_mch2_id.Text = "";
        }
        #endregion

        #region 网格选择
        /// <summary>
        /// 双击删除选择项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_mchs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The row removed is the one holding the first selected cell, not necessarily the cell
            // under the mouse, and only after the user confirms; the prompt shows it 1-based.
            if (this.dg_mchs.SelectedCells != null)
            {
                if (this.dg_mchs.SelectedCells.Count > 0)
                {
                    if (MessageBox.Show("确定要移除第" + (this.dg_mchs.SelectedCells[0].RowIndex + 1) + "行数据吗？", "警告", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.dg_mchs.Rows.RemoveAt(this.dg_mchs.SelectedCells[0].RowIndex);
                    }
                }
            }

        }

        /// <summary>
        /// 单机显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dg_mchs.SelectedCells != null)
            {
                if (this.dg_mchs.SelectedCells.Count > 0)
                {
                    // The row comes from the first selected cell; setting SelectedValue selects
                    // the combo item whose Value matches the stored branch.
                    DataGridViewRow row = this.dg_mchs.Rows[this.dg_mchs.SelectedCells[0].RowIndex];
                    this.cmb_branch_type.SelectedValue = row.Cells[0].Value.ToString();
                    this.tb_appid.Text = row.Cells[1].Value.ToString();
                    this.tb_mch1_id.Text = row.Cells[2].Value.ToString();
                    this.tb_mch2_id.Text = row.Cells[3].Value.ToString();
                }
            }
        }
        #endregion


        #region 编辑

        /// <summary>
        /// 打开机构微信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the branch selection button usable only while branch mode is checked.
            this.btn_selectBranch.Enabled = this.cb_OpenBranch.Checked;
        }

        #endregion

        #region 移动端地址
        /// <summary>
        /// 手动配置-预约自动发起应用地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_sync_url_Click(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only the main URL box from the system option; the branch URL box is
                // left unchanged.
                string strUrl = GlobalHelper._Global.GetSysOptionValue("FIS1_PAYCENTERMWURL", "");
                this.tb_MiddleWareUrl.Text = strUrl;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

    }
}
