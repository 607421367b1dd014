namespace Tiger.MiddleWare.UI
{
    partial class FrmUpgradePackage
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpgradePackage));
            this.lb_message = new System.Windows.Forms.Label();
            this.lb_downInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lb_message
            // 
            this.lb_message.Location = new System.Drawing.Point(4, 86);
            this.lb_message.Name = "lb_message";
            this.lb_message.Size = new System.Drawing.Size(471, 174);
            this.lb_message.TabIndex = 8;
            // 
            // lb_downInfo
            // 
            this.lb_downInfo.Location = new System.Drawing.Point(4, 65);
            this.lb_downInfo.Name = "lb_downInfo";
            this.lb_downInfo.Size = new System.Drawing.Size(468, 21);
            this.lb_downInfo.TabIndex = 7;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 30);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(476, 32);
            this.progressBar1.TabIndex = 6;
            // 
            // FrmUpgradePackage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnCloseVisible = true;
            this.BtnHelpVisible = true;
            this.BtnMinVisible = true;
            this.ClientSize = new System.Drawing.Size(476, 261);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.lb_downInfo);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpgradePackage";
            this.Text = "软件升级";
            this.TsbVisible = true;
            this.Load += new System.EventHandler(this.FrmUpgradePackage_Load);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.lb_downInfo, 0);
            this.Controls.SetChildIndex(this.lb_message, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_message;
        private System.Windows.Forms.Label lb_downInfo;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
