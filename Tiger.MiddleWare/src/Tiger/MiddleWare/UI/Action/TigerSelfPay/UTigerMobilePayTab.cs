/*
 * Switches the host form's "panel2" between setup pages using a strip of five buttons. Each page
 * button builds a new user control named after itself and passes it to CheckControl. CheckControl
 * shows the panel2 child with that name, hides every other child, and adds the new control only
 * when no child has that name yet. The two description buttons skip building a page and reuse an
 * existing "wb_local_excec" browser. On load, the base settings page is shown first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalriTix.Client.Model;
using Tiger.Utility;
using ZaldeRix;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    public class UTigerMobilePayTab : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_base;
        private System.Windows.Forms.Button btn_selfposSet;
        private System.Windows.Forms.Button btn_vip_init;
        private System.Windows.Forms.Button btn_mobile_desc;
        private System.Windows.Forms.Button btn_device_bind;

        public UTigerMobilePayTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string name = this.btn_base.Name;
            Control uControl = new UBagsSet() { Name = this.btn_base.Name, Dock = DockStyle.Fill };
            CheckControl(name, uControl);
        }

        /// <summary>
        /// Returns the matching child only if it was already in panel2. On a first click the loop
        /// runs before the add, so it returns null, and the added control shows through its own
        /// Fill dock. Nothing happens unless panel2 is a direct child of the form.
        /// </summary>
        private Control CheckControl(string name, Control uControl)
        {
            Control retControl = null;
            if (this.FindForm().Controls.ContainsKey("panel2"))
            {
                Panel panel = this.FindForm().Controls.Find("panel2", true).First() as Panel;
                // With no control to add and no matching child, it returns before hiding anything,
                // so the current page stays visible.
                if (uControl == null && !panel.Controls.ContainsKey(name))
                {
                    return null;
                }
                foreach (Control item in panel.Controls)
                {
                    if (item.Name == name)
                    {
                        item.Dock = DockStyle.Fill;
                        item.Visible = true;
                        retControl = item;
                    }
                    else
                    {
                        item.Dock = DockStyle.None;
                        item.Visible = false;
                    }
                }
                // On later clicks the freshly built control is not added and is left unused.
                if (!panel.Controls.ContainsKey(name))
                {
                    panel.Controls.Add(uControl);
                }
            }
            return retControl;
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Appending a new GUID makes each navigation use a different address. The URL is not
            // set when the browser was never added to panel2.
            Control obj = CheckControl("wb_local_excec", null);
            if (obj != null)
            {
                (obj as WebBrowser).Url = new Uri(FileProviderHelper.AppVouherUrl + Guid.NewGuid());
            }
        }

        private void btn_selfposSet_Click(object sender, EventArgs e)
        {
            string name = this.btn_selfposSet.Name;
            Control uControl = new UBaseSet1() { Name = this.btn_selfposSet.Name, Dock = DockStyle.Fill };
            CheckControl(name, uControl);
        }

        private void btn_vip_init_Click(object sender, EventArgs e)
        {
            string name = this.btn_vip_init.Name;
            Control uControl = new UVipInitSet() { Name = this.btn_vip_init.Name, Dock = DockStyle.Fill };
            CheckControl(name, uControl);
        }

        private void btn_mobile_desc_Click(object sender, EventArgs e)
        {
            Control obj = CheckControl("wb_local_excec", null);
            if (obj != null)
            {
                (obj as WebBrowser).Url = new Uri(FileProviderHelper.AppVouherUrl + Guid.NewGuid());
            }
        }

        private void UTigerMobilePayTab_Load(object sender, EventArgs e)
        {
            // Passing nulls works because the handler ignores sender and e.
            btn_base_Click(null,null);
        }

        private void btn_device_bind_Click(object sender, EventArgs e)
        {
            string name = this.btn_device_bind.Name;
            Control uControl = new UDeviceBind() { Name = this.btn_device_bind.Name, Dock = DockStyle.Fill };
            CheckControl(name, uControl);
        }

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
        /// The x positions 0, 174, 347, 520 and 693 order the buttons left to right as base,
        /// mobile_desc, selfposSet, vip_init, device_bind.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_selfposSet = new System.Windows.Forms.Button();
            this.btn_vip_init = new System.Windows.Forms.Button();
            this.btn_mobile_desc = new System.Windows.Forms.Button();
            this.btn_device_bind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34);
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "手机支付基本设置";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_selfposSet
            // 
            this.btn_selfposSet.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_selfposSet.Location = new System.Drawing.Point(347, 0);
            this.btn_selfposSet.Name = "btn_selfposSet";
            this.btn_selfposSet.Size = new System.Drawing.Size(174, 34);
            this.btn_selfposSet.TabIndex = 27;
            this.btn_selfposSet.Text = "纯自助机基本设定";
            this.btn_selfposSet.UseVisualStyleBackColor = true;
            this.btn_selfposSet.Click += new System.EventHandler(this.btn_selfposSet_Click);
            // 
            // btn_vip_init
            // 
            this.btn_vip_init.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_vip_init.Location = new System.Drawing.Point(520, 0);
            this.btn_vip_init.Name = "btn_vip_init";
            this.btn_vip_init.Size = new System.Drawing.Size(174, 34);
            this.btn_vip_init.TabIndex = 27;
            this.btn_vip_init.Text = "纯自助机会员设置";
            this.btn_vip_init.UseVisualStyleBackColor = true;
            this.btn_vip_init.Click += new System.EventHandler(this.btn_vip_init_Click);
            // 
            // btn_mobile_desc
            // 
            this.btn_mobile_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_mobile_desc.Location = new System.Drawing.Point(174, 0);
            this.btn_mobile_desc.Name = "btn_mobile_desc";
            this.btn_mobile_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_mobile_desc.TabIndex = 26;
            this.btn_mobile_desc.Text = "手机支付说明";
            this.btn_mobile_desc.UseVisualStyleBackColor = true;
            this.btn_mobile_desc.Click += new System.EventHandler(this.btn_mobile_desc_Click);
            // 
            // btn_device_bind
            // 
            this.btn_device_bind.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_device_bind.Location = new System.Drawing.Point(693, 0);
            this.btn_device_bind.Name = "btn_device_bind";
            this.btn_device_bind.Size = new System.Drawing.Size(174, 34);
            this.btn_device_bind.TabIndex = 27;
            this.btn_device_bind.Text = "设备绑定";
            this.btn_device_bind.UseVisualStyleBackColor = true;
            this.btn_device_bind.Click += new System.EventHandler(this.btn_device_bind_Click);
            // 
            // UTigerMobilePayTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_device_bind);
            this.Controls.Add(this.btn_vip_init);
            this.Controls.Add(this.btn_selfposSet);
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_mobile_desc);
            this.Name = "UTigerMobilePayTab";
            this.Size = new System.Drawing.Size(947, 34);
            this.Load += new System.EventHandler(this.UTigerMobilePayTab_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
