namespace Tiger.MiddleWare.UI
{
    partial class UPackageController
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cmb_package_type = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_versionNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_package_path = new System.Windows.Forms.TextBox();
            this.btn_find_file = new System.Windows.Forms.Button();
            this.btn_enter = new System.Windows.Forms.Button();
            this.dg_object = new System.Windows.Forms.DataGridView();
            this.PackageType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSuffix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VersionNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OptionDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.dt_start_time = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dt_end_time = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg_object)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_package_type
            // 
            this.cmb_package_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_package_type.FormattingEnabled = true;
            this.cmb_package_type.Location = new System.Drawing.Point(156, 246);
            this.cmb_package_type.Name = "cmb_package_type";
            this.cmb_package_type.Size = new System.Drawing.Size(231, 20);
            this.cmb_package_type.TabIndex = 0;
            this.cmb_package_type.SelectedIndexChanged += new System.EventHandler(this.cmb_package_type_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "升级包类型：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 345);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "版本号：";
            // 
            // tb_versionNo
            // 
            this.tb_versionNo.Location = new System.Drawing.Point(156, 342);
            this.tb_versionNo.Name = "tb_versionNo";
            this.tb_versionNo.Size = new System.Drawing.Size(231, 21);
            this.tb_versionNo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(85, 295);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "升级包：";
            // 
            // tb_package_path
            // 
            this.tb_package_path.Location = new System.Drawing.Point(156, 291);
            this.tb_package_path.Name = "tb_package_path";
            this.tb_package_path.Size = new System.Drawing.Size(197, 21);
            this.tb_package_path.TabIndex = 2;
            // 
            // btn_find_file
            // 
            this.btn_find_file.Location = new System.Drawing.Point(353, 290);
            this.btn_find_file.Name = "btn_find_file";
            this.btn_find_file.Size = new System.Drawing.Size(34, 23);
            this.btn_find_file.TabIndex = 3;
            this.btn_find_file.Text = "...";
            this.btn_find_file.UseVisualStyleBackColor = true;
            this.btn_find_file.Click += new System.EventHandler(this.btn_find_file_Click);
            // 
            // btn_enter
            // 
            this.btn_enter.Location = new System.Drawing.Point(156, 445);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(149, 36);
            this.btn_enter.TabIndex = 6;
            this.btn_enter.Text = "上传";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // dg_object
            // 
            this.dg_object.AllowUserToAddRows = false;
            this.dg_object.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dg_object.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_object.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PackageType,
            this.FileName,
            this.FileSuffix,
            this.VersionNo,
            this.StartTime,
            this.ValidTime,
            this.OptionDelete});
            this.dg_object.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg_object.Location = new System.Drawing.Point(0, 0);
            this.dg_object.Name = "dg_object";
            this.dg_object.RowTemplate.Height = 23;
            this.dg_object.Size = new System.Drawing.Size(1256, 222);
            this.dg_object.TabIndex = 6;
            this.dg_object.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_object_CellContentClick);
            // 
            // PackageType
            // 
            this.PackageType.HeaderText = "类型";
            this.PackageType.Name = "PackageType";
            this.PackageType.ReadOnly = true;
            this.PackageType.Width = 150;
            // 
            // FileName
            // 
            this.FileName.HeaderText = "文件名";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 250;
            // 
            // FileSuffix
            // 
            this.FileSuffix.HeaderText = "文件后缀";
            this.FileSuffix.Name = "FileSuffix";
            this.FileSuffix.ReadOnly = true;
            // 
            // VersionNo
            // 
            this.VersionNo.HeaderText = "版本号";
            this.VersionNo.Name = "VersionNo";
            this.VersionNo.ReadOnly = true;
            // 
            // StartTime
            // 
            this.StartTime.HeaderText = "开始时间";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            // 
            // ValidTime
            // 
            this.ValidTime.HeaderText = "结束时间";
            this.ValidTime.Name = "ValidTime";
            this.ValidTime.ReadOnly = true;
            this.ValidTime.Width = 150;
            // 
            // OptionDelete
            // 
            this.OptionDelete.HeaderText = "删除";
            this.OptionDelete.Name = "OptionDelete";
            this.OptionDelete.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(61, 398);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "有效时间：";
            // 
            // dt_start_time
            // 
            this.dt_start_time.Location = new System.Drawing.Point(156, 392);
            this.dt_start_time.Name = "dt_start_time";
            this.dt_start_time.Size = new System.Drawing.Size(99, 21);
            this.dt_start_time.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(264, 397);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "至";
            // 
            // dt_end_time
            // 
            this.dt_end_time.Location = new System.Drawing.Point(288, 392);
            this.dt_end_time.Name = "dt_end_time";
            this.dt_end_time.Size = new System.Drawing.Size(99, 21);
            this.dt_end_time.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(393, 398);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(269, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "升级包在有效时间内可被设备下载";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(393, 345);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(341, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "版本号由文件名自动读取，只能为数字";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(393, 295);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(461, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "文件名格式：版本号_类型.zip";
            // 
            // UPackageController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dt_end_time);
            this.Controls.Add(this.dt_start_time);
            this.Controls.Add(this.dg_object);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.btn_find_file);
            this.Controls.Add(this.tb_package_path);
            this.Controls.Add(this.tb_versionNo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_package_type);
            this.Name = "UPackageController";
            this.Size = new System.Drawing.Size(1256, 611);
            this.Load += new System.EventHandler(this.UPackageController_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_object)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmb_package_type;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_versionNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_package_path;
        private System.Windows.Forms.Button btn_find_file;
        private System.Windows.Forms.Button btn_enter;
        private System.Windows.Forms.DataGridView dg_object;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dt_start_time;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dt_end_time;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSuffix;
        private System.Windows.Forms.DataGridViewTextBoxColumn VersionNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValidTime;
        private System.Windows.Forms.DataGridViewButtonColumn OptionDelete;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
