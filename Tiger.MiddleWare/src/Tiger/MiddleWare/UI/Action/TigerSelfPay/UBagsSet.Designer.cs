using System.ComponentModel;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    partial class UBagsSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_item_no = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.list_Bags = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btn_savegwd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_addWechats = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // gwdAddress
            // 
            this.tb_item_no.ForeColor = System.Drawing.Color.Black;
            this.tb_item_no.Location = new System.Drawing.Point(195, 250);
            this.tb_item_no.Name = "gwdAddress";
            this.tb_item_no.Size = new System.Drawing.Size(146, 21);
            this.tb_item_no.TabIndex = 153;
            // 
            // label18
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(104, 254);
            this.label35.Name = "label18";
            this.label35.Size = new System.Drawing.Size(89, 12);
            this.label35.TabIndex = 152;
            this.label35.Text = "添加随身袋容量：";
            // 
            // list_Bags
            // 
            this.list_Bags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.list_Bags.ForeColor = System.Drawing.Color.Black;
            this.list_Bags.Location = new System.Drawing.Point(195, 100);
            this.list_Bags.MultiSelect = false;
            this.list_Bags.Name = "list_Bags";
            this.list_Bags.Size = new System.Drawing.Size(279, 136);
            this.list_Bags.TabIndex = 151;
            this.list_Bags.UseCompatibleStateImageBehavior = false;
            this.list_Bags.View = System.Windows.Forms.View.Details;
            this.list_Bags.MouseDoubleClick += this.list_Bags_MouseDoubleClick;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "容量";
            this.columnHeader1.Width = 275;
            // 
            // btn_savegwd
            // 
            this.btn_savegwd.ForeColor = System.Drawing.Color.Black;
            this.btn_savegwd.Location = new System.Drawing.Point(274, 312);
            this.btn_savegwd.Name = "btn_savegwd";
            this.btn_savegwd.Size = new System.Drawing.Size(150, 52);
            this.btn_savegwd.TabIndex = 150;
            this.btn_savegwd.Text = "保存";
            this.btn_savegwd.UseVisualStyleBackColor = true;
            this.btn_savegwd.Click += this.btn_savegwd_Click;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(193, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(449, 12);
            this.label1.TabIndex = 155;
            this.label1.Text = "说明：随身袋用于存放商品小部件，每次出库将未填满的袋子统一倒入随身袋里";
            // 
            // label3
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(146, 25);
            this.label9.Name = "label3";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 156;
            this.label9.Text = "随身袋设置";
            // 
            // button1
            // 
            this.btn_addWechats.ForeColor = System.Drawing.Color.Black;
            this.btn_addWechats.Location = new System.Drawing.Point(347, 248);
            this.btn_addWechats.Name = "button1";
            this.btn_addWechats.Size = new System.Drawing.Size(127, 23);
            this.btn_addWechats.TabIndex = 154;
            this.btn_addWechats.Text = "添加";
            this.btn_addWechats.UseVisualStyleBackColor = true;
            this.btn_addWechats.Click += this.btn_addWechats_Click;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 282);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(185, 12);
            this.label2.TabIndex = 155;
            this.label2.Text = "提示：双击容量列表项删除随身袋";
            this.label2.ForeColor = System.Drawing.Color.Black;
            //
            // UBags
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_addWechats);
            this.Controls.Add(this.tb_item_no);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.list_Bags);
            this.Controls.Add(this.btn_savegwd);
            this.Name = "UBags";
            this.Size = new System.Drawing.Size(711, 463);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_item_no;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ListView list_Bags;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btn_savegwd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btn_addWechats;
        private System.Windows.Forms.Label label2;

    }
}
