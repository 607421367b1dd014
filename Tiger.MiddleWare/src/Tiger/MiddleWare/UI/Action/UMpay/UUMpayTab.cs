/*
 * A WinForms strip of two buttons chooses which page a panel on the host form shows. Each button
 * hands a page name, plus a page control or null, to CheckControl, which finds the panel by name,
 * docks and shows the matching child, and undocks and hides every other child. When no page with
 * that name exists yet, it adds the supplied control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Tiger.MiddleWare.UI.Action.UMpay
{
    public partial class UUMpayTab : UserControl
    {
        public UUMpayTab()
        {
            InitializeRuntime();
            XgmeorhMaJ5NiypDTsZ(this);

            InitializeComponent();
        }

        internal static void InitializeRuntime()
        {
            AEJ1l2HXek8M6gJJN1.i8QO9lNqVxxLTYJrQy.PO3Yi9tzBHuCs();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            // The same string is both the page's Name and the key CheckControl matches on. A page
            // is built on every click but is only added the first time; after that the existing
            // page is shown instead.
            object obj = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(50238);
            UMPaySet uMPaySet = new UMPaySet();
            uMPaySet.Name = (string)obj;
            uMPaySet.Dock = DockStyle.Fill;
            CheckControl((string)obj, uMPaySet);
        }

        void CheckControl(string name, Control uControl)
        {
            string panelName = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(41658);
            // ContainsKey looks only at the form's direct children, while the Find below searches
            // nested containers, so a nested panel is never reached.
            if (!FindForm().Controls.ContainsKey(panelName))
            {
                return;
            }
            Panel panel = (Panel)FindForm().Controls.Find(panelName, true).First();
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return;
            }
            // With children A and B and name B, B fills the panel and A is hidden. A new page is
            // not in the panel yet, so every existing child is hidden.
            IEnumerator enumerator = panel.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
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
            }
            finally
            {
                IDisposable disposable = (enumerator as IDisposable);
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // Adding after the loop keeps the new page's Dock set to Fill.
            if (!panel.Controls.ContainsKey(name))
            {
                panel.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passes a null control, so the description page is only shown if something else
            // already added a control with this name; otherwise the panel is left as it is.
            CheckControl(zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(2424), null);
        }

        private void UUMpayTab_Load(object sender, EventArgs e)
        {
            // Shows the settings page as soon as the control loads.
            btn_base_Click(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器支持所需的方法 - 不要
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            btn_base = new Button();
            btn_desc = new Button();
            SuspendLayout();
            // 
            // btn_base
            // 
            btn_base.ForeColor = SystemColors.WindowText;
            btn_base.Location = new Point(0, 0);
            btn_base.Name = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(50424);
            btn_base.Size = new Size(174, 34);
            btn_base.TabIndex = 27;
            btn_base.Text = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(50444);
            btn_base.UseVisualStyleBackColor = true;
            btn_base.Click += btn_base_Click;
            // 
            // btn_desc
            // 
            btn_desc.ForeColor = SystemColors.WindowText;
            btn_desc.Location = new Point(173, 0);
            btn_desc.Name = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(50460);
            btn_desc.Size = new Size(174, 34);
            btn_desc.TabIndex = 26;
            btn_desc.Text = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(50480);
            btn_desc.UseVisualStyleBackColor = true;
            btn_desc.Click += btn_desc_Click;
            // 
            // UUMpayTab
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(btn_base);
            Controls.Add(btn_desc);
            Name = zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(71634);
            Size = new Size(598, 34);
            Load += UUMpayTab_Load;
            ResumeLayout(false);
        }
        #endregion

        private IContainer components;
        internal System.Windows.Forms.Button btn_base;
        private System.Windows.Forms.Button btn_desc;

    }
}
