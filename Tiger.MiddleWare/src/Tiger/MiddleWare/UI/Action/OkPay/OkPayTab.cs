/*
 * Switches what the host form's "panTop" panel shows: each button passes a child name to
 * CheckControl, which docks that child to fill, shows it and hides all other children, adding the
 * given control when no child has that name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using ZaldeRix;

namespace Tiger.MiddleWare.UI.Action.OkPay
{
    public class OkPayTab : UserControl
    {
        private IContainer components;
        private Button btn_desc;
        internal Button btn_base;

        public OkPayTab()
        {
            InitializeComponent();
        }

        public void btn_base_Click(object sender, EventArgs e)
        {
            // A new OkPaySet is built on every click but is added only while the panel has no
            // child named "btn_base".
            CheckControl("btn_base", new OkPaySet { Name = "btn_base", Dock = DockStyle.Fill });
        }

        private void CheckControl(string name, Control uControl)
        {
            if (!this.FindForm().Controls.ContainsKey("panTop"))
                return;

            Panel pTopPanel = (Panel)this.FindForm().Controls.Find("panTop", true).First();
            // With nothing to add and no matching child, returning leaves every child's visibility
            // unchanged.
            if (uControl == null && !pTopPanel.Controls.ContainsKey(name))
            {
                return;
            }

            foreach (Control var in pTopPanel.Controls)
            {
                if (var.Name == name)
                {
                    var.Dock = DockStyle.Fill;
                    var.Visible = true;
                    continue;
                }
                var.Dock = DockStyle.None;
                var.Visible = false;
            }

            if (!pTopPanel.Controls.ContainsKey(name))
                pTopPanel.Controls.Add(uControl);
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passing null means this view appears only if a "btn_desc" child is already in the
            // panel.
            CheckControl("btn_desc", null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_base = new Button();
            this.btn_desc = new Button();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = SystemColors.WindowText;
            this.btn_base.Location = new Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new Size(174, 34);
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "Base";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new EventHandler(this.btn_base_Click);
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = SystemColors.WindowText;
            this.btn_desc.Location = new Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "Description";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new EventHandler(this.btn_desc_Click);
            // 
            // OkPayTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_desc);
            this.Name = "OkPayTab";
            this.Size = new Size(614, 34);
            this.ResumeLayout(false);
        }
    }
}
