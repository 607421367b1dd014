/*
 * Shows the per-branch download flags for one OpenToolType in a grid and saves the user's choices.
 * The constructor loads the flags through BranchDownDataHelper and binds them to the grid. The
 * confirm button builds a new list from the grid rows and saves it through the same helper,
 * closing the dialog with OK on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action
{
	public class FrmBranchDownData : FrmNewBase
	{
		List<OpenToolBranchDownDataInfo> _Settings;
		OpenToolType _Type;
		private IContainer components;
		private DataGridView dg_object;
		private Button btn_enter;
		private CheckBox ch_all;
		private DataGridViewTextBoxColumn BranchNo;
		private DataGridViewTextBoxColumn BranchName;
		private DataGridViewTextBoxColumn Type;
		private DataGridViewCheckBoxColumn IsDown;

		/// <summary>
		/// Lists the branches with the download flag saved for the type.
		/// </summary>
		public FrmBranchDownData(OpenToolType type)
		{
			InitializeComponent();
			_Type = type;
			string error = "";
			dg_object.AutoGenerateColumns = false;
			// _Settings is filled through ref and bound to the grid only when the helper reports
			// success.
			if (BranchDownDataHelper.GetBranchDownDataSetting(type, ref _Settings, ref error))
			{
				dg_object.DataSource = _Settings;
			}
			else
			{
				MessageBox.Show(error);
			}
		}

		private void btn_enter_Click(object sender, EventArgs e)
		{
			List<OpenToolBranchDownDataInfo> settings = new List<OpenToolBranchDownDataInfo>();
			foreach (DataGridViewRow c in dg_object.Rows)
			{
				OpenToolBranchDownDataInfo openToolBranchDownDataInfo = new OpenToolBranchDownDataInfo();
				// Cell indexes follow the column order set in InitializeComponent: 0 is BranchNo
				// and 3 is IsDown. BranchName is not copied.
				openToolBranchDownDataInfo.BranchNo = c.Cells[0].Value.ToString().Trim();
				openToolBranchDownDataInfo.Type = _Type;
				// Both forms the cell can hold parse here: the column's "true"/"false" strings and
				// the bools written by ch_all.
				openToolBranchDownDataInfo.IsDown = bool.Parse(c.Cells[3].Value.ToString());
				settings.Add(openToolBranchDownDataInfo);
			}
			string error = "";
			if (BranchDownDataHelper.SetBranchDownDataSetting(_Type, settings, ref error))
			{
				MessageBox.Show("保存成功");
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
			else
			{
				MessageBox.Show(error);
			}
		}

		private void ch_all_CheckedChanged(object sender, EventArgs e)
		{
			foreach (DataGridViewRow item in dg_object.Rows)
			{
				// Overwrites every row, discarding any per-row ticks.
				item.Cells[3].Value = ch_all.Checked;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmBranchDownData));
			dg_object = new DataGridView();
			BranchNo = new DataGridViewTextBoxColumn();
			BranchName = new DataGridViewTextBoxColumn();
			Type = new DataGridViewTextBoxColumn();
			IsDown = new DataGridViewCheckBoxColumn();
			btn_enter = new Button();
			ch_all = new CheckBox();
			((ISupportInitialize)dg_object).BeginInit();
			SuspendLayout();
			dg_object.AllowUserToAddRows = false;
			dg_object.BackgroundColor = Color.White;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			dg_object.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dg_object.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dg_object.Columns.AddRange(new DataGridViewColumn[4]
			{
				BranchNo,
				BranchName,
				Type,
				IsDown
			});
			dg_object.Dock = DockStyle.Top;
			dg_object.Location = new Point(1, 28);
			dg_object.Name = "dg_object";
			dg_object.Size = new Size(554, 197);
			dg_object.TabIndex = 0;
			BranchNo.DataPropertyName = "BranchNo";
			BranchNo.HeaderText = "机构号";
			BranchNo.Name = "BranchNo";
			BranchNo.ReadOnly = true;
			BranchNo.Width = 80;
			BranchName.DataPropertyName = "BranchName";
			BranchName.HeaderText = "机构名称";
			BranchName.Name = "BranchName";
			BranchName.ReadOnly = true;
			BranchName.Width = 160;
			Type.DataPropertyName = "Type";
			Type.HeaderText = "类型";
			Type.Name = "Type";
			Type.ReadOnly = true;
			IsDown.DataPropertyName = "IsDown";
			IsDown.FalseValue = "false";
			IsDown.HeaderText = "是否下载";
			IsDown.Name = "IsDown";
			IsDown.TrueValue = "true";
			IsDown.Width = 150;
			btn_enter.Location = new Point(469, 232);
			btn_enter.Name = "btn_enter";
			btn_enter.Size = new Size(75, 23);
			btn_enter.TabIndex = 1;
			btn_enter.Text = "确定";
			btn_enter.UseVisualStyleBackColor = true;
			btn_enter.Click += btn_enter_Click;
			ch_all.AutoSize = true;
			ch_all.Location = new Point(404, 236);
			ch_all.Name = "ch_all";
			ch_all.Size = new Size(48, 16);
			ch_all.TabIndex = 2;
			ch_all.Text = "全选";
			ch_all.UseVisualStyleBackColor = true;
			ch_all.CheckedChanged += ch_all_CheckedChanged;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			BtnCloseVisible = true;
			BtnHelpVisible = true;
			BtnMinVisible = true;
			ClientSize = new Size(556, 261);
			base.Controls.Add(dg_object);
			base.Controls.Add(btn_enter);
			base.Controls.Add(ch_all);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmBranchDownData";
			Text = "机构数据下载设置";
			TsbVisible = true;
			base.Controls.SetChildIndex(ch_all, 0);
			base.Controls.SetChildIndex(btn_enter, 0);
			base.Controls.SetChildIndex(dg_object, 0);
			((ISupportInitialize)dg_object).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
