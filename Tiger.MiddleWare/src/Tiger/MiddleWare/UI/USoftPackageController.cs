/*
 * A WinForms user control for managing install packages. On load it fetches the package list
 * through GlobalHelper._Global, adds one grid row per package, and fills the type drop-down from
 * the PackageType enum. Picking a file checks it against the chosen type, reads it into
 * fileContent, and records its extension and a version number taken from the file name. The add
 * button sends those fields with the bytes and a new GUID. Each grid row keeps its package GUID in
 * Tag, which both delete paths pass to DelPackageInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using System.Collections;
using System.IO;


namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 安装包控制器
    /// </summary>
    public class USoftPackageController : UserControl
    {
        /// <summary>
        /// fileType and packageVersionNo are set by btn_find_file_Click and read later by
        /// btn_enter_Click; until a file is picked they hold "" and 0.
        /// </summary>
        String fileType = "";
        int packageVersionNo = 0;
        /// <summary>
        /// 用于传输的字节码
        /// </summary>
        byte[] fileContent;
        /// <summary>
        /// 构造器
        /// </summary>
        public USoftPackageController()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 使枚举类型绑定下拉框
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IList ListTypeForEnum(Type type)
        {
            // Each enum value becomes a ListSource with Name set to the member name and Value set
            // to its number as a string, so the drop-down shows names and cmb_package_type.Text
            // can later be parsed back with Enum.Parse.
            ArrayList list = new ArrayList();
            foreach (var i in Enum.GetValues(type))
            {
                // The unboxing cast requires the enum's underlying type to be int; any other
                // underlying type throws InvalidCastException here.
                int key = (int)i;
                var dr = new ListSource();
                dr.Name = Enum.GetName(type, key);
                dr.Value = key.ToString();
                list.Add(dr);
            }
            return list;
        }

        /// <summary>
        /// 加载控件时执行，加载安装包列表并绑定包类型下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UPackageController_Load(object sender, EventArgs e)
        {
            try
            {
                List<PackageInfo> package_list = new List<PackageInfo>();
                // Each package returned is added as its own grid row; on failure the message is
                // shown, but the drop-down below is still bound.
                W82RetMsg result = GlobalHelper._Global.GetPackageList(-1, "", ref package_list);
                if (result.State == true)
                {
                    foreach (PackageInfo pack in package_list)
                    {
                        BindDataGrid(pack);
                    }
                }
                else
                {
                    MessageBox.Show(result.Msg);
                }
                //枚举类型camb_package_type绑定
                cmb_package_type.DataSource = ListTypeForEnum(typeof(Tiger.MiddleWare.Models.PackageType));
                cmb_package_type.DisplayMember = "Name";
                cmb_package_type.ValueMember = "Value";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 选择包文件，并校验文件类型和文件名中的版本号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_find_file_Click(object sender, EventArgs e)
        {
            OpenFileDialog oFile = new OpenFileDialog();
            // The combo text is the enum name shown through DisplayMember, so only zip files are
            // offered when that name contains the phrase; every other type offers exe and zip.
            if (cmb_package_type.Text.Contains("前端包"))
            {
                oFile.Filter = "安装包(*.zip)|*.zip";
            }
            else
            {
                oFile.Filter = "安装包(*.exe)|*.exe|安装包(*.zip)|*.zip";
            }
            if (oFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileInfo file = new FileInfo(oFile.FileName);
                // This throws if the combo text is not a PackageType name, for example when
                // nothing is selected.
                var type = (PackageType)Enum.Parse(typeof(Tiger.MiddleWare.Models.PackageType), cmb_package_type.Text);
                int versionNO = 0;
                //判断为AppSetup时，校验文件扩展名，并通过截取文件名得到版本号
                if (type == PackageType.AppSetup)
                {
                    if (file.Extension != ".zip")
                    {
                        MessageBox.Show("文件类型不正确！");
                        return ;
                    }
                    // The version comes from stripping fixed substrings wherever they appear
                    // (case-sensitive) and parsing what is left, e.g. "Setup_Appv12.zip" →
                    // "v12.zip" → "v12" → "12" → 12; any leftover text makes TryParse fail and the
                    // file is rejected.
                    if (!int.TryParse(file.Name.Replace("Setup_App", "").Replace(".zip", "").Replace("v", ""), out versionNO))
                    {
                        MessageBox.Show("安装包名称形式不对");
                        return;
                    }
                }
                //判断为Frontend时，校验文件扩展名，并通过截取文件名得到版本号
                if (type == PackageType.Frontend)
                {
                    if (file.Extension != ".zip")
                    {
                        MessageBox.Show("文件类型不正确！");
                        return ;
                    }
                    // Same stripping with the "Frontend" prefix, e.g. "Frontendv3.zip" becomes 3.
                    if (!int.TryParse(file.Name.Replace("Frontend", "").Replace(".zip", "").Replace("v", ""), out versionNO))
                    {
                        MessageBox.Show("安装包名称形式不对");
                        return;
                    }
                }
                //判断为Patch时，校验文件扩展名，并通过截取文件名得到版本号
                if (type == PackageType.Patch)
                {
                    if (file.Extension != ".zip")
                    {
                        MessageBox.Show("文件类型不正确！");
                        return ;
                    }
                    // Same stripping with the "MiddlewareDB" prefix, e.g. "MiddlewareDBv5.zip"
                    // becomes 5.
                    if (!int.TryParse(file.Name.Replace("MiddlewareDB", "").Replace(".zip", "").Replace("v", ""), out versionNO))
                    {
                        MessageBox.Show("安装包名称形式不对");
                        return;
                    }
                }
                //直接读取传输的字节码
                fileContent = File.ReadAllBytes(file.FullName);

                fileType = file.Extension;
                packageVersionNo = versionNO;
                tb_package_path.Text = file.Name;
            }

        }
        /// <summary>
        /// 增加，生成字节码文件，并生成guid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the text box is checked; it is filled by btn_find_file_Click and cleared
                // when the type changes.
                if (this.tb_package_path.Text == "")
                {
                    MessageBox.Show("请先选择要上传的文件");
                }
                else
                {
                    // The GUID is made here on the client; it becomes the row Tag and is the key
                    // later passed to DelPackageInfo.
                    var newpackInfo = new PackageInfo()
                    {
                        packageGuid = System.Guid.NewGuid().ToString(),
                        FileName = tb_package_path.Text,//获取文件名
                        
                        FileType = fileType,
                        VersionNo = packageVersionNo.ToString(),
                        //将下拉框所选内容转换为PackageType包类型
                        PackType = (PackageType)Enum.Parse(typeof(Tiger.MiddleWare.Models.PackageType), cmb_package_type.Text),
                        PackageLength = fileContent.Length //获取文件长度
                    };
                    // The metadata and the bytes go in one call; the row is added only when State
                    // is true, while Msg is shown in both cases.
                    W82RetMsg ret1 = GlobalHelper._Global.AddPackageInfo(newpackInfo, fileContent);
                    if (ret1.State == true)
                    {
                        BindDataGrid(newpackInfo);
                    }
                    MessageBox.Show(ret1.Msg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 将PackageInfo中数据绑定到DataGrid视图中，并增加删除按钮
        /// </summary>
        /// <param name="package"></param>
        private void BindDataGrid(PackageInfo package)
        {
            try
            {
                // Cells are added in the designer's column order: checkbox, Category (package
                // type), Feature (file extension), FileName, VersionNo, PublishTime (StartTime),
                // CreateTime (EndTime), then the delete button.
                var row = new DataGridViewRow();
                // Tag carries the GUID that both delete handlers read back.
                row.Tag = package.packageGuid;
                row.Cells.Add(new DataGridViewCheckBoxCell());
                var cellTagname = new DataGridViewTextBoxCell();
                cellTagname.Value = package.PackType.ToString();
                row.Cells.Add(cellTagname);
                var cellCode = new DataGridViewTextBoxCell();
                cellCode.Value = package.FileType.ToString();
                row.Cells.Add(cellCode);
                var cellname = new DataGridViewTextBoxCell();
                cellname.Value = package.FileName.ToString();
                row.Cells.Add(cellname);
                var cellapp = new DataGridViewTextBoxCell();
                cellapp.Value = package.VersionNo.ToString();
                row.Cells.Add(cellapp);
                var packageptype = new DataGridViewTextBoxCell();
                // Concatenating with "" turns a null time into an empty cell instead of throwing.
                packageptype.Value = package.StartTime + "";
                row.Cells.Add(packageptype);
                var cellopType = new DataGridViewTextBoxCell();

                cellopType.Value = package.EndTime + "";
                row.Cells.Add(cellopType);
                var btn = new DataGridViewButtonCell();
                btn.Value = "删除";
                row.Cells.Add(btn);
                this.dg_object.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // Errors go back to the caller: Load and btn_enter_Click catch them and show a
                // message box.
                throw ex;
            }
        }

        /// <summary>
        /// 点击删除按钮，删除该行单元格中guid相对应的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_object_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string tag = "";
            // Only clicks in the column named "OptionDelete" delete; renaming that column in
            // InitializeComponent would silently disable this.
            if (e != null && e.ColumnIndex > -1 && dg_object.Columns[e.ColumnIndex].Name == "OptionDelete")
            {
                tag = (dg_object.Rows[e.RowIndex].Tag).ToString();
                W82RetMsg result = GlobalHelper._Global.DelPackageInfo(tag);
                if (result.State == true)
                {
                    // The row is removed only after the server reports success, so a failed delete
                    // leaves the grid and the server in step.
                    dg_object.Rows.RemoveAt(e.RowIndex);
                }

                MessageBox.Show(result.Msg);
            }
        }

        /// <summary>
        /// 点击全部按钮，勾选所有行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_all_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dg_object.Rows)
            {
                // Cells are looked up by the column name "checkbox", which must match the
                // designer's Name.
                row.Cells["checkbox"].Value = true;
            }
        }

        /// <summary>
        /// 点击删除选中按钮，删除勾选行中guid相对应的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            // From the last row up, so removing a row leaves the indexes still to visit unchanged.
            for (int i = dg_object.Rows.Count - 1; i >= 0; i--)
            {
                // Convert.ToBoolean(null) yields false, so rows whose checkbox was never touched
                // are skipped. A message box appears for each checked row.
                if (Convert.ToBoolean(dg_object.Rows[i].Cells["checkbox"].Value))
                {
                    W82RetMsg result = GlobalHelper._Global.DelPackageInfo(dg_object.Rows[i].Tag.ToString());
                    if (result.State == true)
                    {
                        dg_object.Rows.RemoveAt(i);
                    }
                    MessageBox.Show(result.Msg);
                }
            }
        }
        /// <summary>
        /// Clearing the path makes btn_enter_Click refuse to add until a file is picked again under
        /// the new type.
        /// </summary>
        private void cmb_package_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            tb_package_path.Text = "";
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, the grid columns and the event wiring; the column Names set
        /// here are the strings the handlers look up.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_package_type = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_package_path = new System.Windows.Forms.TextBox();
            this.btn_find_file = new System.Windows.Forms.Button();
            this.btn_enter = new System.Windows.Forms.Button();
            this.dg_object = new System.Windows.Forms.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.checkbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Feature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VersionNo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PublishTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OptionDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btn_all = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_delete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg_object)).BeginInit();
            this.SuspendLayout();
            // 
            // cmb_package_type
            // 
            this.cmb_package_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_package_type.FormattingEnabled = true;
            this.cmb_package_type.Location = new System.Drawing.Point(156, 241);
            this.cmb_package_type.Name = "cmb_package_type";
            this.cmb_package_type.Size = new System.Drawing.Size(231, 20);
            this.cmb_package_type.TabIndex = 0;
            this.cmb_package_type.SelectedIndexChanged += new System.EventHandler(this.cmb_package_type_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "包类型";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(85, 301);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "安装包文件";
            // 
            // tb_package_path
            // 
            this.tb_package_path.Location = new System.Drawing.Point(156, 297);
            this.tb_package_path.Name = "tb_package_path";
            this.tb_package_path.Size = new System.Drawing.Size(197, 21);
            this.tb_package_path.TabIndex = 2;
            // 
            // btn_find_file
            // 
            this.btn_find_file.Location = new System.Drawing.Point(353, 296);
            this.btn_find_file.Name = "btn_find_file";
            this.btn_find_file.Size = new System.Drawing.Size(34, 23);
            this.btn_find_file.TabIndex = 3;
            this.btn_find_file.Text = "...";
            this.btn_find_file.UseVisualStyleBackColor = true;
            this.btn_find_file.Click += new System.EventHandler(this.btn_find_file_Click);
            // 
            // btn_enter
            // 
            this.btn_enter.Location = new System.Drawing.Point(238, 414);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(149, 36);
            this.btn_enter.TabIndex = 6;
            this.btn_enter.Text = "增加";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // dg_object
            // 
            this.dg_object.AllowUserToAddRows = false;
            this.dg_object.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dg_object.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_object.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkbox,
            this.Category,
            this.Feature,
            this.FileName,
            this.VersionNo,
            this.PublishTime,
            this.CreateTime,
            this.OptionDelete});
            this.dg_object.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg_object.Location = new System.Drawing.Point(0, 0);
            this.dg_object.Name = "dg_object";
            this.dg_object.RowTemplate.Height = 23;
            this.dg_object.Size = new System.Drawing.Size(1256, 222);
            this.dg_object.TabIndex = 6;
            this.dg_object.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_object_CellContentClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(393, 301);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "请选择要上传的安装包文件";
            // 
            // checkbox
            // 
            this.checkbox.HeaderText = "选择";
            this.checkbox.Name = "checkbox";
            // 
            // Category
            // 
            this.Category.HeaderText = "包类型";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.Width = 150;
            // 
            // Feature
            // 
            this.Feature.HeaderText = "功能";
            this.Feature.Name = "Feature";
            this.Feature.ReadOnly = true;
            // 
            // FileName
            // 
            this.FileName.HeaderText = "文件名";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 250;
            // 
            // VersionNo
            // 
            this.VersionNo.HeaderText = "版本号";
            this.VersionNo.Name = "VersionNo";
            this.VersionNo.ReadOnly = true;
            this.VersionNo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.VersionNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // PublishTime
            // 
            this.PublishTime.HeaderText = "发布时间";
            this.PublishTime.Name = "PublishTime";
            this.PublishTime.ReadOnly = true;
            // 
            // CreateTime
            // 
            this.CreateTime.HeaderText = "创建时间";
            this.CreateTime.Name = "CreateTime";
            this.CreateTime.ReadOnly = true;
            // 
            // OptionDelete
            // 
            this.OptionDelete.HeaderText = "删除";
            this.OptionDelete.Name = "OptionDelete";
            this.OptionDelete.ReadOnly = true;
            // 
            // btn_all
            // 
            this.btn_all.Location = new System.Drawing.Point(395, 414);
            this.btn_all.Name = "btn_all";
            this.btn_all.Size = new System.Drawing.Size(147, 36);
            this.btn_all.TabIndex = 6;
            this.btn_all.Text = "全部";
            this.btn_all.UseVisualStyleBackColor = true;
            this.btn_all.Click += new System.EventHandler(this.btn_all_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(87, 414);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(133, 36);
            this.btn_save.TabIndex = 6;
            this.btn_save.Text = "保存";
            this.btn_save.UseVisualStyleBackColor = true;
            // 
            // btn_delete
            // 
            this.btn_delete.Location = new System.Drawing.Point(548, 414);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(147, 36);
            this.btn_delete.TabIndex = 6;
            this.btn_delete.Text = "删除选中";
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // USoftPackageController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dg_object);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_all);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.btn_find_file);
            this.Controls.Add(this.tb_package_path);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_package_type);
            this.Name = "USoftPackageController";
            this.Size = new System.Drawing.Size(1256, 611);
            this.Load += new System.EventHandler(this.UPackageController_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_object)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmb_package_type;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_package_path;
        private System.Windows.Forms.Button btn_find_file;
        private System.Windows.Forms.Button btn_enter;
        private System.Windows.Forms.DataGridView dg_object;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;
        private System.Windows.Forms.DataGridViewTextBoxColumn Feature;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn VersionNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PublishTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreateTime;
        private System.Windows.Forms.DataGridViewButtonColumn OptionDelete;
        private System.Windows.Forms.Button btn_all;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_delete;
    }
}
