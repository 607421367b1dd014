/*
 * Provides a two-button strip that switches which child is visible in the host form's "Panel_uc"
 * panel. On load it shows the base view, creating and adding it the first time. The description
 * view is never created here, so it appears only if a child named "ucDescription" is already in
 * the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace Tiger.MiddleWare.UI.Action.SupplierQuery
{
    public class USupplierQueryTab : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btn_desc;
        private System.Windows.Forms.Button btn_base;
        private IContainer components;

        public USupplierQueryTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            // A new UBaseSet is built on every click, but CheckControl adds it only the first
            // time; later clicks just show the child that already has this name, and the new
            // instance goes unused.
            var controlName = "ucBaseSet";
            var uControl = new UBaseSet() { Name = controlName };
            uControl.Dock = DockStyle.Fill;

            CheckControl(controlName, uControl);
        }

        /// <summary>
        /// Shows the child named name in the form's "Panel_uc" and hides every other child, adding
        /// uControl only when no child has that name yet, so each view is added once. Returns
        /// without change when the form has no direct child "Panel_uc", or when uControl is null
        /// and no child has that name.
        /// </summary>
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey checks only the form's direct children, while Find below searches
            // recursively; passing this check guarantees that First has a match.
            if (!this.FindForm().Controls.ContainsKey("Panel_uc"))
            {
                return;
            }

            var panel = (Panel)this.FindForm().Controls.Find("Panel_uc", true).First();

            // Guards the description view's null argument, so null is never added to the panel.
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return;
            }

            // The loop runs before any add, so a newly added control keeps the Dock it arrived
            // with and its own visibility.
            foreach (Control control in panel.Controls)
            {
                if (control.Name == name)
                {
                    control.Dock = DockStyle.Fill;
                    control.Visible = true;
                }
                else
                {
                    control.Dock = DockStyle.None;
                    control.Visible = false;
                }
            }

            if (!panel.Controls.ContainsKey(name))
            {
                panel.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passes null because this view is not built here; nothing changes unless the panel
            // already holds a child with this name.
            CheckControl("ucDescription", null);
        }

        private void USupplierQueryTab_Load(object sender, EventArgs e)
        {
            // Makes the base view the initial one as soon as the strip loads.
            btn_base_Click(null, null);
        }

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
            this.btn_desc = new System.Windows.Forms.Button();
            this.btn_base = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.Color.Blue;
            this.btn_desc.Location = new System.Drawing.Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "描述";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.Color.Blue;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34);
            this.btn_base.TabIndex = 29;
            this.btn_base.Text = "基础信息";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // USupplierQueryTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_desc);
            this.Name = "USupplierQueryTab";
            this.Size = new System.Drawing.Size(703, 34);
            this.Load += new System.EventHandler(this.USupplierQueryTab_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
