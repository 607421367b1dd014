/*
 * A tab strip with two buttons that picks which view fills a panel named panel1 on the host form.
 * CheckControl finds that panel, docks and shows the child whose Name matches, hides and undocks
 * every other child, and adds the passed control when no child has that name. The base settings
 * view is selected when the control loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.TigerPay
{
    public class UTigerPayTab : UserControl
    {
        private IContainer components;
        private Button btn_desc;
        private Button btn_base;

        public UTigerPayTab()
        {
            InitializeComponent();
        }

        #region 事件处理
        private void btn_base_Click(object sender, EventArgs e)
        {
            string ControlName = "UBaseSet";
            // A new UBaseSet is built on every click, but it is added only when panel1 has no
            // child named UBaseSet; otherwise the existing one is shown and this instance is
            // dropped.
            UBaseSet uBaseSet = new UBaseSet();
            uBaseSet.Name = "UBaseSet";
            uBaseSet.Dock = DockStyle.Fill;
            CheckControl(ControlName, uBaseSet);
        }

        /// <summary>
        /// 检查界面连接
        /// </summary>
        /// <param name="name"></param>
        /// <param name="uControl"></param>
        private void CheckControl(string name, Control uControl)
        {
            Panel pa = null;
            // ContainsKey looks only at the form's direct children, so panel1 must sit directly on
            // the form or nothing changes.
            if (!this.FindForm().Controls.ContainsKey("panel1"))
            {
                return;
            }

            pa = (Panel)(this.FindForm().Controls.Find("panel1", true).First());
            // With no control to add and no existing match, returning here keeps every current
            // view from being hidden.
            if (uControl == null && !pa.Controls.ContainsKey(name))
            {
                return;
            }

            IEnumerator l_ienum = pa.Controls.GetEnumerator();
            while (l_ienum.MoveNext())
            {
                Control c = (Control)l_ienum.Current;
                if ((c.Name == name))
                {
                    c.Dock = DockStyle.Fill;
                    c.Visible = true;
                }
                else
                {
                    c.Dock = DockStyle.None;
                    c.Visible = false;
                }
            }

            // The add comes after the loop, so a new control is not touched by it and keeps the
            // Fill docking its caller set.
            if (!pa.Controls.ContainsKey(name))
            {
                pa.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passing null means the description view is only shown if panel1 already holds a
            // control named UCompanyDesc; otherwise the panel is left as it is.
            CheckControl("UCompanyDesc", null);
        }

        private void UTigerPayTab_Load(object sender, EventArgs e)
        {
            // Selects the base settings view as the initial one.
            btn_base_Click(null, null);
        }
        #endregion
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
            btn_desc = new Button();
            btn_base = new Button();
            SuspendLayout();
            // 
            // btn_desc
            // 
            btn_desc.ForeColor = SystemColors.WindowText;
            btn_desc.Location = new Point(173, 0);
            btn_desc.Name = "btn_desc";
            btn_desc.Size = new Size(174, 34);
            btn_desc.TabIndex = 26;
            btn_desc.Text = "公司简介";
            btn_desc.UseVisualStyleBackColor = true;
            btn_desc.Click += new EventHandler(btn_desc_Click);
            // 
            // btn_base
            // 
            btn_base.ForeColor = SystemColors.WindowText;
            btn_base.Location = new Point(0, 0);
            btn_base.Name = "btn_base";
            btn_base.Size = new Size(174, 34);
            btn_base.TabIndex = 27;
            btn_base.Text = "基础设置";
            btn_base.UseVisualStyleBackColor = true;
            btn_base.Click += new EventHandler(btn_base_Click);
            // 
            // UTigerPayTab
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(btn_base);
            Controls.Add(btn_desc);
            Name = "UTigerPayTab";
            Size = new Size(579, 34);
            Load += new EventHandler(UTigerPayTab_Load);
            ResumeLayout(false);
        }
    }
}
