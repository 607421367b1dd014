using System;
using System.Windows.Forms;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using RalriTix.Client.Model;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
	public partial class UBaseSet : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btn_enter;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.DataGridView dg_branchs;
		private System.Windows.Forms.CheckBox cb_auto_sync;
		private System.Windows.Forms.NumericUpDown num_sync_time;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridViewTextBoxColumn user_branch;
		private System.Windows.Forms.DataGridViewTextBoxColumn pid;
		private System.Windows.Forms.DataGridViewTextBoxColumn token;
		private System.Windows.Forms.DataGridViewTextBoxColumn inout_sheet_no;
		private System.Windows.Forms.DataGridViewTextBoxColumn saleflow_com_no;

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btn_enter = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.dg_branchs = new System.Windows.Forms.DataGridView();
			this.user_branch = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.token = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.inout_sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.saleflow_com_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cb_auto_sync = new System.Windows.Forms.CheckBox();
			this.num_sync_time = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dg_branchs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sync_time)).BeginInit();
			this.SuspendLayout();
			// 
			// btn_enter
			// 
			this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btn_enter.Location = new System.Drawing.Point(297, 371);
			this.btn_enter.Name = "btn_enter";
			this.btn_enter.Size = new System.Drawing.Size(118, 40);
			this.btn_enter.TabIndex = 92;
			this.btn_enter.Text = "";
			this.btn_enter.UseVisualStyleBackColor = true;
			this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(474, 371);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(333, 31);
			this.linkLabel1.TabIndex = 115;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// dg_branchs
			// 
			this.dg_branchs.AllowUserToAddRows = false;
			this.dg_branchs.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dg_branchs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dg_branchs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dg_branchs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.user_branch,
				this.pid,
				this.token,
				this.inout_sheet_no,
				this.saleflow_com_no});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dg_branchs.DefaultCellStyle = dataGridViewCellStyle2;
			this.dg_branchs.Dock = System.Windows.Forms.DockStyle.Top;
			this.dg_branchs.GridColor = System.Drawing.SystemColors.Control;
			this.dg_branchs.Location = new System.Drawing.Point(0, 0);
			this.dg_branchs.Name = "dg_branchs";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dg_branchs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dg_branchs.RowTemplate.Height = 23;
			this.dg_branchs.Size = new System.Drawing.Size(940, 294);
			this.dg_branchs.TabIndex = 116;
			// 
			// user_branch
			// 
			this.user_branch.HeaderText = "";
			this.user_branch.Name = "user_branch";
			this.user_branch.ReadOnly = true;
			// 
			// pid
			// 
			this.pid.HeaderText = "";
			this.pid.Name = "pid";
			this.pid.ReadOnly = true;
			this.pid.Width = 250;
			// 
			// token
			// 
			this.token.HeaderText = "";
			this.token.Name = "token";
			this.token.Width = 340;
			// 
			// inout_sheet_no
			// 
			this.inout_sheet_no.HeaderText = "";
			this.inout_sheet_no.Name = "inout_sheet_no";
			this.inout_sheet_no.ReadOnly = true;
			this.inout_sheet_no.Width = 160;
			// 
			// saleflow_com_no
			// 
			this.saleflow_com_no.HeaderText = "";
			this.saleflow_com_no.Name = "saleflow_com_no";
			this.saleflow_com_no.ReadOnly = true;
			// 
			// cb_auto_sync
			// 
			this.cb_auto_sync.AutoSize = true;
			this.cb_auto_sync.Location = new System.Drawing.Point(297, 320);
			this.cb_auto_sync.Name = "cb_auto_sync";
			this.cb_auto_sync.Size = new System.Drawing.Size(222, 16);
			this.cb_auto_sync.TabIndex = 117;
			this.cb_auto_sync.Text = "";
			this.cb_auto_sync.UseVisualStyleBackColor = true;
			// 
			// num_sync_time
			// 
			this.num_sync_time.Location = new System.Drawing.Point(525, 317);
			this.num_sync_time.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.num_sync_time.Minimum = new decimal(new int[] {
				3,
				0,
				0,
				0});
			this.num_sync_time.Name = "num_sync_time";
			this.num_sync_time.Size = new System.Drawing.Size(85, 21);
			this.num_sync_time.TabIndex = 118;
			this.num_sync_time.Value = new decimal(new int[] {
				5,
				0,
				0,
				0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(617, 323);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 119;
			this.label1.Text = "";
			// 
			// UBaseSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.num_sync_time);
			this.Controls.Add(this.cb_auto_sync);
			this.Controls.Add(this.dg_branchs);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.btn_enter);
			this.Name = "UBaseSet";
			this.Size = new System.Drawing.Size(940, 621);
			((System.ComponentModel.ISupportInitialize)(this.dg_branchs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sync_time)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
