/*
 * Shows rows of tbl_errorLog filtered by a date range and a text fragment, lets the user open a
 * row's full content, look up suggested fixes, or delete every row. Loading the form runs the
 * search once, and clearing the log reruns it so the grid refreshes. The grid's columns bind by
 * DataPropertyName to the query's column names, and the cell handlers read the error text from
 * column index 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI
{
    public partial class FrmErrorLog : FrmNewBase
    {
        public FrmErrorLog()
        {
            InitializeComponent();
        }

        private void FrmErrorLog_Load(object sender, EventArgs e)
        {
            // Reuses the search handler so the grid is filled before the user clicks anything.
            btn_search_Click(null, new EventArgs());
        }
        /// <summary>
        /// Lists the logged errors recorded between the two dates whose text contains the
        /// content box, newest first, into the grid's bound columns.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            try
            {
                // With generation off, only the four designer columns appear, each bound by its
                // DataPropertyName.
                dg_object.AutoGenerateColumns = false;
                // BETWEEN includes both ends, and the text is wrapped in wildcards, so "timeout"
                // becomes "%timeout%" and an empty box matches every row.
                dg_object.DataSource = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(
                    "SELECT ComNo, Content, CreateTime FROM tbl_errorLog WHERE CreateTime BETWEEN @start AND @end AND Content LIKE @content ORDER BY CreateTime DESC",
                    new SqlParameter("@start", dt_start.Value),
                    new SqlParameter("@end", dt_end.Value),
                    new SqlParameter("@content", "%" + tb_content.Text + "%")).Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dg_object_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header was clicked, which has no row value to show.
            if ((e.ColumnIndex > -1) && (e.RowIndex > -1))
            {
                new FrmShowMessage("报错内容", dg_object[1, e.RowIndex].Value.ToString()).ShowDialog();
            }
        }
        private void btn_clearAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes every row without asking, then re-queries so the grid reflects the empty
                // table.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from tbl_errorLog", null);
                btn_search_Click(null, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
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
        private void dg_object_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Acts only when the clicked cell's value equals the button caption text.
                if (dg_object[e.ColumnIndex, e.RowIndex].Value.ToString() == "详细解决方案")
                {
                    if (dg_object[1, e.RowIndex].Value == null || dg_object[1, e.RowIndex].Value.ToString() == "")
                    {
                        MessageBox.Show("没有对应的解决方案");
                        return;
                    }
                    string message = dg_object[1, e.RowIndex].Value.ToString();
                    if (message.Contains("==>>>"))
                    {
                        // The start index skips the five-character marker plus five more
                        // characters, so with the marker at 3 in a 40-character string,
                        // Substring(13, 27) keeps characters 13 to 39.
                        message = message.Substring(message.IndexOf("==>>>") + 10, (message.Length - message.IndexOf("==>>>")) - 10);
                    }
                    if (message.Contains("\r\n"))
                    {
                        // Only the first line is kept and used as the lookup key.
                        message = message.Substring(0, message.IndexOf("\r\n"));
                    }
                    // An empty list shows nothing further.
                    List<string> list = GlobalHelper._Global.TigerDataHelper.GetSoftWareExceptionSolution(message);
                    if (list.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        int index = 1;
                        foreach (string str3 in list)
                        {
                            // Each entry gets a numbered heading, so two entries give "步骤1", its
                            // text, "步骤2", its text, each on its own line.
                            sb.Append("步骤" + index + "\r\n" + str3 + "\r\n");
                            index++;
                        }
                        new FrmShowMessage("参考解决方案", sb.ToString()).ShowDialog();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// The group box docks at the top and the grid fills the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmErrorLog));
            dg_object = new DataGridView();
            ComNo = new DataGridViewTextBoxColumn();
            Content = new DataGridViewTextBoxColumn();
            btn_getExceptionSolution = new DataGridViewButtonColumn();
            CreateTime = new DataGridViewTextBoxColumn();
            groupBox1 = new GroupBox();
            label4 = new Label();
            btn_clearAll = new Button();
            tb_content = new TextBox();
            label3 = new Label();
            dt_end = new DateTimePicker();
            dt_start = new DateTimePicker();
            btn_search = new Button();
            label2 = new Label();
            label1 = new Label();
            ((ISupportInitialize)dg_object).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // dg_object
            // 
            dg_object.AllowUserToAddRows = false;
            dg_object.BackgroundColor = Color.White;
            dg_object.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dg_object.Columns.AddRange(new DataGridViewColumn[] { ComNo, Content, btn_getExceptionSolution, CreateTime });
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            dg_object.DefaultCellStyle = cellStyle;
            dg_object.Dock = DockStyle.Fill;
            dg_object.Location = new Point(0, 93);
            dg_object.Name = "dg_object";
            dg_object.RowTemplate.Height = 60;
            dg_object.Size = new Size(964, 428);
            dg_object.TabIndex = 3;
            dg_object.CellClick += new DataGridViewCellEventHandler(dg_object_CellClick);
            dg_object.CellDoubleClick += new DataGridViewCellEventHandler(dg_object_CellDoubleClick);
            // 
            // ComNo
            // 
            ComNo.DataPropertyName = "ComNo";
            ComNo.HeaderText = "序号";
            ComNo.Name = "ComNo";
            ComNo.ReadOnly = true;
            ComNo.Width = 70;
            // 
            // Content
            // 
            Content.DataPropertyName = "Content";
            Content.HeaderText = "错误内容";
            Content.Name = "Content";
            Content.ReadOnly = true;
            Content.Width = 650;
            // 
            // btn_getExceptionSolution
            // 
            btn_getExceptionSolution.DataPropertyName = "ExceptionSolution";
            btn_getExceptionSolution.HeaderText = "详细解决方案";
            btn_getExceptionSolution.Name = "btn_getExceptionSolution";
            btn_getExceptionSolution.Text = "详细解决方案";
            btn_getExceptionSolution.Visible = false;
            // 
            // CreateTime
            // 
            CreateTime.DataPropertyName = "CreateTime";
            CreateTime.HeaderText = "记录时间";
            CreateTime.Name = "CreateTime";
            CreateTime.ReadOnly = true;
            CreateTime.Width = 150;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(btn_clearAll);
            groupBox1.Controls.Add(tb_content);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(dt_end);
            groupBox1.Controls.Add(dt_start);
            groupBox1.Controls.Add(btn_search);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 30);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 5, 3, 3);
            groupBox1.Size = new Size(964, 63);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "查询条件";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = Color.Red;
            label4.Location = new Point(805, 25);
            label4.Name = "label4";
            label4.Size = new Size(101, 12);
            label4.TabIndex = 10;
            label4.Text = "双击内容查看详情";
            // 
            // btn_clearAll
            // 
            btn_clearAll.ForeColor = SystemColors.WindowText;
            btn_clearAll.Location = new Point(685, 21);
            btn_clearAll.Name = "btn_clearAll";
            btn_clearAll.Size = new Size(73, 23);
            btn_clearAll.TabIndex = 9;
            btn_clearAll.Text = "清空日志";
            btn_clearAll.UseVisualStyleBackColor = true;
            btn_clearAll.Click += new EventHandler(btn_clearAll_Click);
            // 
            // tb_content
            // 
            tb_content.Location = new Point(463, 22);
            tb_content.Name = "tb_content";
            tb_content.Size = new Size(98, 21);
            tb_content.TabIndex = 8;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(428, 29);
            label3.Name = "label3";
            label3.Size = new Size(35, 12);
            label3.TabIndex = 7;
            label3.Text = "内容:";
            // 
            // dt_end
            // 
            dt_end.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dt_end.Format = DateTimePickerFormat.Custom;
            dt_end.Location = new Point(262, 22);
            dt_end.Name = "dt_end";
            dt_end.Size = new Size(160, 21);
            dt_end.TabIndex = 6;
            // 
            // dt_start
            // 
            dt_start.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dt_start.Format = DateTimePickerFormat.Custom;
            dt_start.Location = new Point(77, 22);
            dt_start.Name = "dt_start";
            dt_start.Size = new Size(157, 21);
            dt_start.TabIndex = 5;
            // 
            // btn_search
            // 
            btn_search.ForeColor = SystemColors.WindowText;
            btn_search.Location = new Point(606, 21);
            btn_search.Name = "btn_search";
            btn_search.Size = new Size(73, 23);
            btn_search.TabIndex = 4;
            btn_search.Text = "查询";
            btn_search.UseVisualStyleBackColor = true;
            btn_search.Click += new EventHandler(btn_search_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(239, 30);
            label2.Name = "label2";
            label2.Size = new Size(17, 12);
            label2.TabIndex = 1;
            label2.Text = "至";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 28);
            label1.Name = "label1";
            label1.Size = new Size(59, 12);
            label1.TabIndex = 0;
            label1.Text = "记录时间:";
            // 
            // FrmErrorLog
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BtnCloseVisible = true;
            BtnHelpVisible = true;
            BtnMinVisible = true;
            ClientSize = new Size(964, 521);
            Controls.Add(dg_object);
            Controls.Add(groupBox1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmErrorLog";
            Text = "FrmErrorLog";
            TsbVisible = true;
            Load += new EventHandler(FrmErrorLog_Load);
            Controls.SetChildIndex(groupBox1, 0);
            Controls.SetChildIndex(dg_object, 0);
            ((ISupportInitialize)dg_object).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private DataGridView dg_object;
        private GroupBox groupBox1;
        private Button btn_search;
        private Label label2;
        private Label label1;
        private DateTimePicker dt_start;
        private Label label3;
        private DateTimePicker dt_end;
        private TextBox tb_content;
        private Button btn_clearAll;
        private Label label4;
        /// <summary>
        /// Content is column index 1, the index the cell handlers read.
        /// </summary>
        private DataGridViewTextBoxColumn ComNo;
        private DataGridViewTextBoxColumn Content;
        private DataGridViewButtonColumn btn_getExceptionSolution;
        private DataGridViewTextBoxColumn CreateTime;
    }
}
