/*
 * Shows the terminals that the service reports as online, optionally filtered by branch number and
 * terminal number. The list is fetched when the form loads and on each search click. The service
 * returns UTF-8 JSON bytes, which are deserialized, filtered by whichever text boxes are
 * non-empty, and written row by row into the grid with a running number.
 */
namespace Tiger.MiddleWare.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using ZaldeRix;
    using Tiger.MiddleWare.Business;
    using Tiger.MiddleWare.Models;

    public class FrmOnLine : FrmNewBase
    {
        /// <summary>
        /// Created once in the constructor; every search calls it.
        /// </summary>
        private ServiceReference1.IMiddleWare Service;
        private IContainer components = null;
        private GroupBox groupBox1;
        private DataGridView dg_object;
        private Label label1;
        private Label label2;
        private TextBox tb_branchNo;
        private TextBox tb_TerminalNo;
        private Button btn_search;
        private DataGridViewTextBoxColumn LineNo;
        private DataGridViewTextBoxColumn BranchNo;
        private DataGridViewTextBoxColumn TerminalNo;
        private DataGridViewTextBoxColumn endDate;

        /// <summary>
        /// The list comes from the service at url, through the client WCFClient makes.
        /// </summary>
        public FrmOnLine(string url)
        {
            InitializeComponent();
            this.Service = WCFClient.GetClient(url);
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            // The grid is cleared first, so each search replaces the rows rather than appending,
            // and an empty reply leaves the grid blank.
            this.dg_object.Rows.Clear();
            byte[] bytes = this.Service.GetOnline();
            // A null or zero-length reply skips parsing entirely.
            if ((bytes != null) && (bytes.Count<byte>() != 0))
            {
                List<OnlineInfo> OnLines = JsonTools.JavaJsonToObject<List<OnlineInfo>>(Encoding.UTF8.GetString(bytes));
                if ((OnLines != null) && (OnLines.Count != 0))
                {
                    // Emptiness is checked on the untrimmed text, but the matchers compare trimmed
                    // text, so a box holding " 12 " matches a number of "12".
                    if (string.IsNullOrEmpty(this.tb_branchNo.Text))
                    {
                        if (string.IsNullOrEmpty(this.tb_TerminalNo.Text))
                        {
                            this.SetBind(OnLines);
                        }
                        else
                        {
                            this.SetBind(OnLines.Where<OnlineInfo>(new Func<OnlineInfo, bool>(this.MatchTerminalNo)).ToList<OnlineInfo>());
                        }
                    }
                    else if (string.IsNullOrEmpty(this.tb_TerminalNo.Text))
                    {
                        this.SetBind(OnLines.Where<OnlineInfo>(new Func<OnlineInfo, bool>(this.MatchBranchNo)).ToList<OnlineInfo>());
                    }
                    else
                    {
                        this.SetBind(OnLines.Where<OnlineInfo>(new Func<OnlineInfo, bool>(this.MatchBranchAndTerminalNo)).ToList<OnlineInfo>());
                    }
                }
            }
        }

        /// <summary>
        /// Plain string equality, so the comparison is case-sensitive and needs an exact match.
        /// </summary>
        private bool MatchTerminalNo(OnlineInfo info)
        {
            return (info.TerminalNo == this.tb_TerminalNo.Text.Trim());
        }

        private bool MatchBranchNo(OnlineInfo info)
        {
            return (info.BranchNo == this.tb_branchNo.Text.Trim());
        }

        private bool MatchBranchAndTerminalNo(OnlineInfo info)
        {
            return ((info.BranchNo == this.tb_branchNo.Text.Trim()) && (info.TerminalNo == this.tb_TerminalNo.Text.Trim()));
        }

        private void FrmOnLine_Load(object sender, EventArgs e)
        {
            // Passes null for both arguments; the click handler never reads them, so the form
            // opens showing all online terminals.
            this.btn_search_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmOnLine));
            this.groupBox1 = new GroupBox();
            this.btn_search = new Button();
            this.tb_branchNo = new TextBox();
            this.tb_TerminalNo = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dg_object = new DataGridView();
            this.LineNo = new DataGridViewTextBoxColumn();
            this.BranchNo = new DataGridViewTextBoxColumn();
            this.TerminalNo = new DataGridViewTextBoxColumn();
            this.endDate = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.dg_object).BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.btn_search);
            this.groupBox1.Controls.Add(this.tb_branchNo);
            this.groupBox1.Controls.Add(this.tb_TerminalNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(1, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1bb, 0x2d);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询";
            this.btn_search.Location = new Point(0x110, 14);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new Size(0x4b, 0x17);
            this.btn_search.TabIndex = 4;
            this.btn_search.Text = "查询";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new EventHandler(this.btn_search_Click);
            this.tb_branchNo.Location = new Point(0x4d, 0x10);
            this.tb_branchNo.Name = "tb_branchNo";
            this.tb_branchNo.Size = new Size(60, 0x15);
            this.tb_branchNo.TabIndex = 3;
            this.tb_TerminalNo.Location = new Point(0xc4, 0x10);
            this.tb_TerminalNo.Name = "tb_TerminalNo";
            this.tb_TerminalNo.Size = new Size(60, 0x15);
            this.tb_TerminalNo.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x8f, 0x13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2f, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "终端号";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 0x13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3b, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "分店号";
            this.dg_object.AllowUserToAddRows = false;
            this.dg_object.BackgroundColor = Color.White;
            this.dg_object.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_object.Columns.AddRange(new DataGridViewColumn[] { this.LineNo, this.BranchNo, this.TerminalNo, this.endDate });
            this.dg_object.Dock = DockStyle.Fill;
            this.dg_object.Location = new Point(1, 0x4b);
            this.dg_object.Name = "dg_object";
            this.dg_object.RowTemplate.Height = 0x17;
            this.dg_object.Size = new Size(0x1bb, 0x1a9);
            this.dg_object.TabIndex = 1;
            this.LineNo.HeaderText = "线路号";
            this.LineNo.Name = "LineNo";
            this.LineNo.ReadOnly = true;
            this.LineNo.Width = 60;
            this.BranchNo.HeaderText = "分店号";
            this.BranchNo.Name = "BranchNo";
            this.BranchNo.ReadOnly = true;
            this.TerminalNo.HeaderText = "终端号";
            this.TerminalNo.Name = "TerminalNo";
            this.TerminalNo.ReadOnly = true;
            this.endDate.HeaderText = "签到时间";
            this.endDate.Name = "endDate";
            this.endDate.ReadOnly = true;
            this.endDate.Width = 140;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BtnCloseVisible = true;
            base.BtnHelpVisible = true;
            base.BtnMinVisible = true;
            base.ClientSize = new Size(0x1bd, 0x1f3);
            base.Controls.Add(this.dg_object);
            base.Controls.Add(this.groupBox1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "FrmOnLine";
            this.Text = "在线终端";
            base.TsbVisible = true;
            base.Load += new EventHandler(this.FrmOnLine_Load);
            base.Controls.SetChildIndex(this.groupBox1, 0);
            base.Controls.SetChildIndex(this.dg_object, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.dg_object).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The first column is the row's position in the filtered list, starting at 1, not LineNum;
        /// for example, three matches are numbered 1, 2 and 3. Cells are added in the grid's column
        /// order, so the two must be kept aligned.
        /// </summary>
        private void SetBind(List<OnlineInfo> OnLines)
        {
            int num = 1;
            foreach (OnlineInfo info in OnLines)
            {
                DataGridViewRow item = new DataGridViewRow();
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Value = num;
                item.Cells.Add(cell);
                cell = new DataGridViewTextBoxCell();
                cell.Value = info.BranchNo;
                item.Cells.Add(cell);
                cell = new DataGridViewTextBoxCell();
                cell.Value = info.TerminalNo;
                item.Cells.Add(cell);
                cell = new DataGridViewTextBoxCell();
                // ToLocalTime treats a DateTime of unspecified kind as UTC and leaves one already
                // marked Local unchanged.
                cell.Value = info.EndUserDate.ToLocalTime();
                item.Cells.Add(cell);
                this.dg_object.Rows.Add(item);
                num++;
            }
        }
    }
}
