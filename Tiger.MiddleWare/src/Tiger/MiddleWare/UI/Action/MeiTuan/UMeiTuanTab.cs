/*
 * Three buttons across the top of this strip choose which page fills a panel named
 * "Panel_Customer" on the hosting form. The base and item handlers each build a new page, give it
 * a fixed name and pass it to CheckControl. CheckControl shows and fill-docks the panel child with
 * that name, hides and undocks every other child, and adds the passed page only when no child
 * already has that name. The base page is selected when the control loads.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
    /// <summary>
    /// UMeiTuanTab
    /// </summary>
    public class UMeiTuanTab : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btn_desc;
        private Button btn_base;
        private Button btn_item;

        /// <summary>
        /// Initializes a new instance of the <see cref="UMeiTuanTab" /> class.
        /// </summary>
        public UMeiTuanTab()
        {
            //
            // Windows窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// Handles the Click event of the btn_base control.
        /// </summary>
        private void btn_base_Click(object sender, EventArgs e)
        {
            var tagName = "content_Set";
            var content_Set = new UBaseSet();
            content_Set.Name = "content_Set";
            content_Set.Dock = DockStyle.Fill;
            // If a "content_Set" page is already in the panel, that page is shown again and this
            // new instance is not added.
            CheckControl(tagName, content_Set);
        }
        /// <summary>
        /// Checks the control.
        /// 选中Control
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="uControl">The u control.</param>
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey only looks at the form's direct children, so nothing happens unless the
            // panel sits directly on the form.
            if (this.FindForm().Controls.ContainsKey("Panel_Customer"))
            {
                var panel = (Panel)this.FindForm().Controls.Find("Panel_Customer", true).First();
                // With no page passed and no child of that name, it returns before hiding
                // anything, so the current page stays visible.
                if (uControl == null && !panel.Controls.ContainsKey(name))
                {
                    return;
                }
                // A newly built page is not in the panel yet, so every existing child is hidden
                // here. For example, base then item hides content_Set and adds content_DaihFangan.
                // Base again shows the kept content_Set and hides the item page.
                foreach (Control ctrl in panel.Controls)
                {
                    if (ctrl.Name == name)
                    {
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.Visible = true;
                    }
                    else
                    {
                        ctrl.Dock = DockStyle.None;
                        ctrl.Visible = false;
                    }
                }

                // The name check keeps at most one page per name. An added page keeps the fill
                // docking its caller set.
                if (!panel.Controls.ContainsKey(name))
                {
                    panel.Controls.Add(uControl);
                }
            }
        }
        /// <summary>
        /// Handles the Click event of the btn_desc control.
        /// </summary>
        private void btn_desc_Click(object sender, EventArgs e)
        {
            // No page is passed here. The panel changes only when one of its children is
            // already named "btn_desc".
            CheckControl("btn_desc", null);
        }
        /// <summary>
        /// Handles the Load event of the UMeiTuanTab control.
        /// </summary>
        private void UTigerPayTab_Load(object sender, EventArgs e)
        {
            // Both arguments are null, which the handler never reads.
            btn_base_Click(null, null);
        }
        /// <summary>
        /// Handles the Click event of the btn_item control.
        /// </summary>
        private void btn_item_Click(object sender, EventArgs e)
        {
            var tagName = "content_DaihFangan";
            var content_DaihFangan = new UItems();
            content_DaihFangan.Name = "content_DaihFangan";
            content_DaihFangan.Dock = DockStyle.Fill;
            CheckControl(tagName, content_DaihFangan);
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                {
                    // Only the designer container is disposed here. Pages added to the panel are
                    // not released by this method.
                    if (!(components == null))
                    {
                        components.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_item = new System.Windows.Forms.Button();
            this.btn_desc = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34);
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "基础信息";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_item
            // 
            this.btn_item.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_item.Location = new System.Drawing.Point(173, 0);
            this.btn_item.Name = "btn_item";
            this.btn_item.Size = new System.Drawing.Size(174, 34);
            this.btn_item.TabIndex = 26;
            this.btn_item.Text = "订单商品设置";
            this.btn_item.UseVisualStyleBackColor = true;
            this.btn_item.Click += new System.EventHandler(this.btn_item_Click);
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_desc.Location = new System.Drawing.Point(346, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "使用说明";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // UMeiTuanTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_item);
            this.Controls.Add(this.btn_desc);
            this.Name = "UMeiTuanTab";
            this.Size = new System.Drawing.Size(856, 34);
            this.Load += new System.EventHandler(this.UTigerPayTab_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
