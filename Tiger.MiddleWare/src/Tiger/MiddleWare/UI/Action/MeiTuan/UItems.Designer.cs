namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
    partial class UItems
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_terrace_sku = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dg_items = new System.Windows.Forms.DataGridView();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.app_poi_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.terrace_item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.terrace_item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.terrace_sku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_terrace_item_no = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_terrace_item_name = new System.Windows.Forms.TextBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_itme_no = new System.Windows.Forms.TextBox();
            this.btn_refreash_item = new System.Windows.Forms.Button();
            this.btn_upload_stock = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmb_branchs = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dg_err_item = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_remove = new System.Windows.Forms.Button();
            this.btn_loaddata = new System.Windows.Forms.Button();
            this.btn_repare = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dg_no_item = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dg_items)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_err_item)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_no_item)).BeginInit();
            this.SuspendLayout();
            // 
            // tb_terrace_sku
            // 
            this.tb_terrace_sku.Enabled = false;
            this.tb_terrace_sku.Location = new System.Drawing.Point(137, 392);
            this.tb_terrace_sku.Name = "tb_terrace_sku";
            this.tb_terrace_sku.ReadOnly = true;
            this.tb_terrace_sku.Size = new System.Drawing.Size(383, 21);
            this.tb_terrace_sku.TabIndex = 117;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(57, 395);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 116;
            this.label6.Text = "mt_sku";
            // 
            // dg_items
            // 
            this.dg_items.AllowUserToAddRows = false;
            this.dg_items.BackgroundColor = System.Drawing.Color.White;
            this.dg_items.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_items.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.branch_no,
            this.app_poi_code,
            this.terrace_item_no,
            this.terrace_item_name,
            this.terrace_sku,
            this.item_no,
            this.item_name,
            this.delete});
            this.dg_items.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_items.GridColor = System.Drawing.SystemColors.Control;
            this.dg_items.Location = new System.Drawing.Point(3, 3);
            this.dg_items.Name = "dg_items";
            this.dg_items.RowTemplate.Height = 23;
            this.dg_items.Size = new System.Drawing.Size(944, 223);
            this.dg_items.TabIndex = 115;
            this.dg_items.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_items_CellMouseClick);
            // 
            // branch_no
            // 
            this.branch_no.HeaderText = "门店编号";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Width = 120;
            // 
            // app_poi_code
            // 
            this.app_poi_code.HeaderText = "美团门店编码";
            this.app_poi_code.Name = "app_poi_code";
            this.app_poi_code.ReadOnly = true;
            // 
            // terrace_item_no
            // 
            this.terrace_item_no.HeaderText = "条目编号";
            this.terrace_item_no.Name = "terrace_item_no";
            this.terrace_item_no.ReadOnly = true;
            this.terrace_item_no.Width = 150;
            // 
            // terrace_item_name
            // 
            this.terrace_item_name.HeaderText = "商品名称";
            this.terrace_item_name.Name = "terrace_item_name";
            this.terrace_item_name.ReadOnly = true;
            this.terrace_item_name.Width = 200;
            // 
            // terrace_sku
            // 
            this.terrace_sku.HeaderText = "mt_sku";
            this.terrace_sku.Name = "terrace_sku";
            this.terrace_sku.ReadOnly = true;
            // 
            // item_no
            // 
            this.item_no.HeaderText = "商户条码";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.Width = 160;
            // 
            // item_name
            // 
            this.item_name.HeaderText = "商户名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 200;
            // 
            // delete
            // 
            this.delete.HeaderText = "删除";
            this.delete.Name = "delete";
            this.delete.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 340);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 116;
            this.label1.Text = "条目编号";
            // 
            // tb_terrace_item_no
            // 
            this.tb_terrace_item_no.Enabled = false;
            this.tb_terrace_item_no.Location = new System.Drawing.Point(137, 337);
            this.tb_terrace_item_no.Name = "tb_terrace_item_no";
            this.tb_terrace_item_no.ReadOnly = true;
            this.tb_terrace_item_no.Size = new System.Drawing.Size(383, 21);
            this.tb_terrace_item_no.TabIndex = 117;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 368);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 116;
            this.label2.Text = "商品名称";
            // 
            // tb_terrace_item_name
            // 
            this.tb_terrace_item_name.Enabled = false;
            this.tb_terrace_item_name.Location = new System.Drawing.Point(137, 365);
            this.tb_terrace_item_name.Name = "tb_terrace_item_name";
            this.tb_terrace_item_name.ReadOnly = true;
            this.tb_terrace_item_name.Size = new System.Drawing.Size(383, 21);
            this.tb_terrace_item_name.TabIndex = 117;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(137, 446);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(69, 34);
            this.btn_save.TabIndex = 118;
            this.btn_save.Text = "保存";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(51, 422);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 116;
            this.label3.Text = "商户条码";
            // 
            // tb_itme_no
            // 
            this.tb_itme_no.Location = new System.Drawing.Point(137, 419);
            this.tb_itme_no.Name = "tb_itme_no";
            this.tb_itme_no.Size = new System.Drawing.Size(383, 21);
            this.tb_itme_no.TabIndex = 117;
            // 
            // btn_refreash_item
            // 
            this.btn_refreash_item.Location = new System.Drawing.Point(299, 7);
            this.btn_refreash_item.Name = "btn_refreash_item";
            this.btn_refreash_item.Size = new System.Drawing.Size(229, 34);
            this.btn_refreash_item.TabIndex = 118;
            this.btn_refreash_item.Text = "获取商品";
            this.btn_refreash_item.UseVisualStyleBackColor = true;
            this.btn_refreash_item.Click += new System.EventHandler(this.btn_refreash_item_Click);
            // 
            // btn_upload_stock
            // 
            this.btn_upload_stock.Location = new System.Drawing.Point(751, 7);
            this.btn_upload_stock.Name = "btn_upload_stock";
            this.btn_upload_stock.Size = new System.Drawing.Size(203, 34);
            this.btn_upload_stock.TabIndex = 118;
            this.btn_upload_stock.Text = "更新美团库存";
            this.btn_upload_stock.UseVisualStyleBackColor = true;
            this.btn_upload_stock.Click += new System.EventHandler(this.btn_upload_stock_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 310);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 116;
            this.label4.Text = "请选择门店名称:";
            // 
            // cmb_branchs
            // 
            this.cmb_branchs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_branchs.FormattingEnabled = true;
            this.cmb_branchs.Location = new System.Drawing.Point(137, 305);
            this.cmb_branchs.Name = "cmb_branchs";
            this.cmb_branchs.Size = new System.Drawing.Size(383, 20);
            this.cmb_branchs.TabIndex = 119;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(526, 308);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(293, 12);
            this.label5.TabIndex = 116;
            this.label5.Text = "每行下拉菜单后面是平台门店ID，请确保选择正确的门店";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(958, 255);
            this.tabControl1.TabIndex = 120;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dg_items);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(950, 229);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "映射列表";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dg_err_item);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(950, 229);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "异常商品";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dg_err_item
            // 
            this.dg_err_item.AllowUserToAddRows = false;
            this.dg_err_item.BackgroundColor = System.Drawing.Color.White;
            this.dg_err_item.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_err_item.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewButtonColumn1});
            this.dg_err_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_err_item.GridColor = System.Drawing.SystemColors.Control;
            this.dg_err_item.Location = new System.Drawing.Point(3, 3);
            this.dg_err_item.Name = "dg_err_item";
            this.dg_err_item.RowTemplate.Height = 23;
            this.dg_err_item.Size = new System.Drawing.Size(944, 223);
            this.dg_err_item.TabIndex = 116;
            this.dg_err_item.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.db_err_item_CellMouseClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "门店编号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "美团门店编码";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "条目编号";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "商品名称";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 300;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "mt_sku";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 160;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.HeaderText = "删除";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_remove);
            this.panel1.Controls.Add(this.btn_loaddata);
            this.panel1.Controls.Add(this.btn_repare);
            this.panel1.Controls.Add(this.btn_refreash_item);
            this.panel1.Controls.Add(this.btn_upload_stock);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(958, 44);
            this.panel1.TabIndex = 121;
            // 
            // btn_remove
            // 
            this.btn_remove.Location = new System.Drawing.Point(3, 7);
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.Size = new System.Drawing.Size(149, 34);
            this.btn_remove.TabIndex = 118;
            this.btn_remove.Text = "删除商品";
            this.btn_remove.UseVisualStyleBackColor = true;
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            // 
            // btn_loaddata
            // 
            this.btn_loaddata.Location = new System.Drawing.Point(155, 7);
            this.btn_loaddata.Name = "btn_loaddata";
            this.btn_loaddata.Size = new System.Drawing.Size(138, 34);
            this.btn_loaddata.TabIndex = 118;
            this.btn_loaddata.Text = "重新加载";
            this.btn_loaddata.UseVisualStyleBackColor = true;
            this.btn_loaddata.Click += new System.EventHandler(this.btn_loaddata_Click);
            // 
            // btn_repare
            // 
            this.btn_repare.Location = new System.Drawing.Point(534, 7);
            this.btn_repare.Name = "btn_repare";
            this.btn_repare.Size = new System.Drawing.Size(133, 34);
            this.btn_repare.TabIndex = 118;
            this.btn_repare.Text = "修复商品";
            this.btn_repare.UseVisualStyleBackColor = true;
            this.btn_repare.Click += new System.EventHandler(this.btn_repare_teim_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 44);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(958, 255);
            this.panel2.TabIndex = 122;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dg_no_item);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(950, 229);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "未添加列表";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dg_no_item
            // 
            this.dg_no_item.AllowUserToAddRows = false;
            this.dg_no_item.BackgroundColor = System.Drawing.Color.White;
            this.dg_no_item.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_no_item.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            this.dg_no_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_no_item.GridColor = System.Drawing.SystemColors.Control;
            this.dg_no_item.Location = new System.Drawing.Point(3, 3);
            this.dg_no_item.Name = "dg_no_item";
            this.dg_no_item.RowTemplate.Height = 23;
            this.dg_no_item.Size = new System.Drawing.Size(944, 223);
            this.dg_no_item.TabIndex = 116;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "商户条码";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 160;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "商户名称";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 200;
            // 
            // UItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmb_branchs);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.tb_terrace_item_no);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_terrace_item_name);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_itme_no);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_terrace_sku);
            this.Controls.Add(this.label6);
            this.Name = "UItems";
            this.Size = new System.Drawing.Size(958, 497);
            this.Load += new System.EventHandler(this.UItems_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_items)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_err_item)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_no_item)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_terrace_sku;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dg_items;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_terrace_item_no;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_terrace_item_name;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_itme_no;
        private System.Windows.Forms.Button btn_refreash_item;
        private System.Windows.Forms.Button btn_upload_stock;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmb_branchs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dg_err_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn app_poi_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn terrace_item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn terrace_item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn terrace_sku;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewButtonColumn delete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_loaddata;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.Button btn_remove;
        private System.Windows.Forms.Button btn_repare;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dg_no_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
    }
}
