/*
 * Provides a tab strip of buttons that switches which settings view fills the host form's
 * "pan_box" panel. On load it shows FrmCheckType modally and closes the host form if that dialog
 * is not confirmed. Otherwise it uses isCheckBest2Pay to pick one of two button panels and opens
 * that panel's base settings view. Each button goes through CheckControl, which shows the view
 * with the requested name, hides the rest, and adds the passed instance only when no view of that
 * name exists yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.BestPay
{
    public class UBestPayTab : UserControl
    {
        private IContainer components;
        private Button btn_base;
        private Button btn_desc;
        private Panel pan_best1;
        private Panel pan_best2;
        private Button btn_best2;
        private Button button2;

        public UBestPayTab()
        {
            this.InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string name = "UBaseSet";
            UBaseSet uBaseSet = new UBaseSet();
            uBaseSet.Name = "UBaseSet";
            uBaseSet.Dock = DockStyle.Fill;
            this.CheckControl(name, uBaseSet);
        }

        /// <summary>
        /// Returns without change when the host form has no direct child named "pan_box", or when
        /// uControl is null and no view has that name. The add comes after the loop so the loop
        /// cannot hide the new view. If a view of that name already exists, the freshly created
        /// uControl is never added, so a second base click reshows the first instance.
        /// </summary>
        private void CheckControl(string name, Control uControl)
        {
            if (!this.FindForm().Controls.ContainsKey("pan_box"))
            {
                return;
            }
            Panel panel = (Panel)this.FindForm().Controls.Find("pan_box", true).First();
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return;
            }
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
            // With null, this only reshows a "UDescSet" view that other code has already put in
            // "pan_box".
            this.CheckControl("UDescSet", null);
        }

        private void UBestPayTab_Load(object sender, EventArgs e)
        {
            FrmCheckType frmCheckType = new FrmCheckType();
            if (frmCheckType.ShowDialog() != DialogResult.OK)
            {
                MessageBox.Show("退出系统！");
                this.FindForm().Close();
                return;
            }
            if (!frmCheckType.isCheckBest2Pay)
            {
                this.pan_best1.Visible = true;
                // pan_best2 is laid out at x=411, so whichever panel is shown is moved to the
                // origin.
                this.pan_best1.Location = new Point(0, 0);
                this.pan_best2.Visible = false;
                this.btn_base_Click(null, null);
            }
            else
            {
                this.pan_best2.Visible = true;
                this.pan_best2.Location = new Point(0, 0);
                this.pan_best1.Visible = false;
                this.btn_best2_Click(null, null);
            }
        }

        private void btn_best2_Click(object sender, EventArgs e)
        {
            string name = "UBase2Set";
            UBase2Set uBase2Set = new UBase2Set();
            uBase2Set.Name = "UBase2Set";
            uBase2Set.Dock = DockStyle.Fill;
            this.CheckControl(name, uBase2Set);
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
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_desc = new System.Windows.Forms.Button();
            this.pan_best1 = new System.Windows.Forms.Panel();
            this.pan_best2 = new System.Windows.Forms.Panel();
            this.btn_best2 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pan_best1.SuspendLayout();
            this.pan_best2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.SystemColors.WindowText;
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
            this.btn_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_desc.Location = new System.Drawing.Point(174, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "产品设置";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // pan_best1
            // 
            this.pan_best1.Controls.Add(this.btn_base);
            this.pan_best1.Controls.Add(this.btn_desc);
            this.pan_best1.Location = new System.Drawing.Point(0, 0);
            this.pan_best1.Name = "pan_best1";
            this.pan_best1.Size = new System.Drawing.Size(390, 34);
            this.pan_best1.TabIndex = 28;
            // 
            // pan_best2
            // 
            this.pan_best2.Controls.Add(this.btn_best2);
            this.pan_best2.Controls.Add(this.button2);
            this.pan_best2.Location = new System.Drawing.Point(411, 0);
            this.pan_best2.Name = "pan_best2";
            this.pan_best2.Size = new System.Drawing.Size(390, 34);
            this.pan_best2.TabIndex = 29;
            // 
            // btn_best2
            // 
            this.btn_best2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_best2.Location = new System.Drawing.Point(0, 0);
            this.btn_best2.Name = "btn_best2";
            this.btn_best2.Size = new System.Drawing.Size(174, 34);
            this.btn_best2.TabIndex = 27;
            this.btn_best2.Text = "基础设置";
            this.btn_best2.UseVisualStyleBackColor = true;
            this.btn_best2.Click += new System.EventHandler(this.btn_best2_Click);
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.button2.Location = new System.Drawing.Point(174, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(174, 34);
            this.button2.TabIndex = 26;
            this.button2.Text = "产品设置";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // UBestPayTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pan_best2);
            this.Controls.Add(this.pan_best1);
            this.Name = "UBestPayTab";
            this.Size = new System.Drawing.Size(979, 34);
            this.Load += new System.EventHandler(this.UBestPayTab_Load);
            this.pan_best1.ResumeLayout(false);
            this.pan_best2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
