/*
 * Swaps pages inside a panel named panel_main on the hosting form from a two-button tab strip.
 * Each button handler passes a page name, and optionally a new control, to CheckControl, which
 * shows the matching child, hides the rest and adds the control only when no child has that name.
 * Loading selects the basic settings page.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.AlipayScanCodeBuy
{
    public class UScanCodeBuyTab : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化支付宝业务页面
        /// </summary>
        public UScanCodeBuyTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击基本设置事件
        /// </summary>
        private void btn_base_Click(object sender, EventArgs e)
        {
            var name = "uBase";
            // A new instance is built on every click; if a uBase child already exists,
            // CheckControl shows that one and this instance is not added.
            var uControl = new UBaseSet();
            uControl.Name = "uBase";
            //设置用户控件的Dock
            uControl.Dock = DockStyle.Fill;
            this.CheckControl(name, uControl);
        }

        /// <summary>
        /// 将点击的用户控件显示出来
        /// </summary>
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey checks only the form's direct children, so a panel_main nested deeper
            // returns early even though the recursive Find below would locate it.
            if (!this.FindForm().Controls.ContainsKey("panel_main"))
            {
                return;
            }

            var panel_main = (Panel)this.FindForm().Controls.Find("panel_main", true).First();
            if (uControl == null && !panel_main.Controls.ContainsKey(name))
            {
                return;
            }

            //设置UControl控件的可见性
            foreach (Control control in panel_main.Controls)
            {
                // Example: with children uBase and uDeodRinfo and name uDeodRinfo, uBase is hidden
                // with Dock None while uDeodRinfo is shown filling the panel.
                control.Dock = control.Name == name ? DockStyle.Fill : DockStyle.None;
                control.Visible = control.Name == name;
            }

            if (!panel_main.Controls.ContainsKey(name))
            {
                // Added after the loop, so the new control keeps the Dock and visibility it
                // already had.
                panel_main.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // With a null control, the pages change only when the panel already holds
            // uDeodRinfo.
            CheckControl("uDeodRinfo",null);
        }

        /// <summary>
        /// 默认加载第一个Tab页面 【基本设置】
        /// </summary>
        private void UScanCodeBuyTab_Load(object sender, EventArgs e)
        {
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_base = new System.Windows.Forms.Button();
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
            this.btn_base.Text = "基本设置";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_desc.Location = new System.Drawing.Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "功能说明";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // UScanCodeBuyTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_desc);
            this.Name = "";
            this.Size = new System.Drawing.Size(477, 34);
            this.Load += new System.EventHandler(this.UScanCodeBuyTab_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_base;
        private System.Windows.Forms.Button btn_desc;
    }
}
