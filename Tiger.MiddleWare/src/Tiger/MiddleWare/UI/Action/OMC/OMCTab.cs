/*
 * A two-button tab strip that swaps views inside the host form's pnMain panel. Each button shows
 * the child whose Name matches its key and hides the rest. The settings view is added on first use
 * and shown when the tab loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.OMC
{
    public class OMCTab : UserControl
    {
        private IContainer components;
        private Button btn_desc;
        internal Button btn_base;

        public OMCTab()
        {
            InitializeComponent();
        }

        public void btn_base_Click(Object sender, EventArgs e)
        {
            String strType = "btn_base";
            OMCSet uControl = new OMCSet();
            // This must equal the key passed to CheckControl, because visibility and reuse are
            // matched by Name.
            uControl.Name = "btn_base";
            uControl.Dock = DockStyle.Fill;
            this.CheckControl(strType, uControl);
        }

        /// <summary>
        /// Does nothing unless pnMain is a direct child of the form. A null control can only switch
        /// to an existing child, and the method returns early if none has that name.
        /// </summary>
        private void CheckControl(String name, Control uControl)
        {
            if (!this.FindForm().Controls.ContainsKey("pnMain"))
            {
                return;
            }
            Panel pMain = (Panel)this.FindForm().Controls.Find("pnMain", true).First();
            if (uControl == null && !pMain.Controls.ContainsKey(name))
            {
                return;
            }
            foreach (Control control in pMain.Controls)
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
            // A control is added only while no child has this name, so repeated clicks keep the
            // first instance.
            if (!pMain.Controls.ContainsKey(name))
            {
                pMain.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            String strType = "btn_desc";
            // Null means "show only if present": with no btn_desc child, the current view stays.
            this.CheckControl(strType, null);
        }

        private void OMCTab_Load(object sender, EventArgs e)
        {
            this.btn_base_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_desc = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.Color.Blue;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34);
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "基础设置";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.Color.Blue;
            this.btn_desc.Location = new System.Drawing.Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "功能说明";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // OMCTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_desc);
            this.Name = "OMCTab";
            this.Size = new System.Drawing.Size(614, 34);
            this.Load += new System.EventHandler(this.OMCTab_Load);
            this.ResumeLayout(false);
        }
    }
}
