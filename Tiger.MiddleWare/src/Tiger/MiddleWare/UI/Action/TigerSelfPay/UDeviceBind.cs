using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    /// <summary>
    /// 设备绑定：列出可绑定设备的机构
    /// </summary>
    public class UDeviceBind : UserControl
    {
        private DataGridView dg_branch;

        public UDeviceBind()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }
            List<ListSource> branchs = new List<ListSource>();
            string message = "";
            if (TigerSelfPayHelper._scbHelper.GetBranchList(ref branchs, ref message))
            {
                dg_branch.DataSource = branchs;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void InitializeComponent()
        {
            this.dg_branch = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.dg_branch).BeginInit();
            this.SuspendLayout();
            this.dg_branch.AllowUserToAddRows = false;
            this.dg_branch.Dock = DockStyle.Fill;
            this.dg_branch.Name = "dg_branch";
            this.dg_branch.ReadOnly = true;
            this.Controls.Add(this.dg_branch);
            this.Name = "UDeviceBind";
            this.Size = new System.Drawing.Size(500, 300);
            ((System.ComponentModel.ISupportInitialize)this.dg_branch).EndInit();
            this.ResumeLayout(false);
        }
    }
}
