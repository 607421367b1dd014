/*
 * Shows whether a newer release of the LocalCar software is available and lets the user open an
 * upgrade dialog for it. A check runs when the form loads and when the check button is clicked. It
 * clears the upgrade flag, then passes GetNewVersion and SetNewVersionInfo to the base's
 * CreateThreadByBusiness. GetNewVersion queries the data helper with the current version and fills
 * the shared fields NewSoftWare, NewVersionResult and IsShowUpgradeButton. SetNewVersionInfo
 * copies those fields into the button state and the text box. The upgrade button hands the stored
 * NewSoftWare to FrmUpgradePackage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using TigerData.Client.Model.ClientDataModels;

namespace Tiger.MiddleWare.UI
{
	public class FrmNewVersionInfo : FrmNewBase
	{
		/// <summary>
		/// Version parsing in the base sets CurrentVersionNoInfo, which the check sends.
		/// </summary>
		public FrmNewVersionInfo(string title) : base(false)
		{
			InitializeComponent();
			this.Text = title;
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base release
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btn_GetNewVersionInfo_Click(object sender, EventArgs e)
		{
			// Clearing the flag and refreshing first keeps Upgrade disabled while a check is
			// pending. The text box still shows the previous result, since NewVersionResult is not
			// reset here.
			this.IsShowUpgradeButton = false;
			this.SetNewVersionInfo(null, null);
			this.CreateThreadByBusiness(new EventHandler(this.GetNewVersion), new EventHandler(this.SetNewVersionInfo));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetNewVersionInfo(object sender, EventArgs e)
		{
			this.btn_Upgrade.Enabled = this.IsShowUpgradeButton;
			this.richTextBox1.Text = this.NewVersionResult;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetNewVersion(object sender, EventArgs e)
		{
			try
			{
				TigerData.Client.Model.ClientDataModels.TigerSoftWareInfo ixdenexSoftWareInfo = new TigerData.Client.Model.ClientDataModels.TigerSoftWareInfo();
				ixdenexSoftWareInfo.SoftWareType = TigerData.Client.Model.ClientDataModels.TigerSoftWareType.LocalCar;
				ixdenexSoftWareInfo.VersionNo = this.CurrentVersionNoInfo;
				this.NewSoftWare = GlobalHelper._Global.TigerDataHelper.GetTigerSoftUpgradeInfo(ixdenexSoftWareInfo, GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
				// An empty FileMd5 in the reply is read as no newer version, so the flag stays
				// false and Upgrade stays disabled.
				if (string.IsNullOrEmpty(this.NewSoftWare.FileMd5))
				{
					this.NewVersionResult = "<no-new-version-text>";
				}
				else
				{
					// Otherwise the result is rebuilt from scratch as version, time and summary,
					// each label followed by its value and a separator.
					this.NewVersionResult = "";
					this.NewVersionResult = this.NewVersionResult + "<version-label>" + this.NewSoftWare.VersionNo + "<separator>";
					this.NewVersionResult = this.NewVersionResult + "<time-label>" + this.NewSoftWare.VersionTime + "<separator>";
					this.NewVersionResult = this.NewVersionResult + "<summary-label>" + this.NewSoftWare.VersionSummary + "<separator>";
					this.NewVersionNo = this.NewSoftWare.VersionNo;
					this.IsShowUpgradeButton = true;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btn_Upgrade_Click(object sender, EventArgs e)
		{
			FrmUpgradePackage frmUpgradePackage = new FrmUpgradePackage(this.btn_Upgrade.Text, this.NewSoftWare);
			// Centres the dialog over this form with integer division: a 420-high form and a
			// 300-high dialog put its top 60 pixels below this form's top.
			frmUpgradePackage.Top = this.Top + (this.Height - frmUpgradePackage.Height) / 2;
			frmUpgradePackage.Left = this.Left + (this.Width - frmUpgradePackage.Width) / 2;
			frmUpgradePackage.ShowDialog();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FrmNewVersionInfo_Load(object sender, EventArgs e)
		{
			// Opening the form runs a check at once, so no click is needed.
			this.btn_GetNewVersionInfo_Click(null, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewVersionInfo));
			this.richTextBox1 = new RichTextBox();
			this.btn_Upgrade = new Button();
			this.btn_GetNewVersionInfo = new Button();
			this.panel1 = new Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.richTextBox1.BackColor = Color.White;
			this.richTextBox1.BorderStyle = BorderStyle.None;
			this.richTextBox1.Dock = DockStyle.Fill;
			this.richTextBox1.Location = new Point(20, 10);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
			this.richTextBox1.Size = new Size(564, 312);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.Text = "";
			this.btn_Upgrade.Location = new Point(427, 368);
			this.btn_Upgrade.Name = "btn_Upgrade";
			this.btn_Upgrade.Size = new Size(158, 48);
			this.btn_Upgrade.TabIndex = 3;
			this.btn_Upgrade.Text = "<upgrade-button-text>";
			this.btn_Upgrade.UseVisualStyleBackColor = true;
			this.btn_Upgrade.Click += new EventHandler(this.btn_Upgrade_Click);
			this.btn_GetNewVersionInfo.Location = new Point(278, 368);
			this.btn_GetNewVersionInfo.Name = "btn_GetNewVersionInfo";
			this.btn_GetNewVersionInfo.Size = new Size(143, 48);
			this.btn_GetNewVersionInfo.TabIndex = 4;
			this.btn_GetNewVersionInfo.Text = "<check-button-text>";
			this.btn_GetNewVersionInfo.UseVisualStyleBackColor = true;
			this.btn_GetNewVersionInfo.Click += new EventHandler(this.btn_GetNewVersionInfo_Click);
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(1, 30);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new Padding(20, 10, 20, 10);
			this.panel1.Size = new Size(604, 332);
			this.panel1.TabIndex = 5;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BtnCloseVisible = true;
			this.BtnHelpVisible = true;
			this.BtnMinVisible = true;
			this.ClientSize = new Size(606, 420);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btn_GetNewVersionInfo);
			this.Controls.Add(this.btn_Upgrade);
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.Name = "FrmNewVersionInfo";
			this.Text = "FrmNewVersionInfo";
			this.TsbVisible = true;
			this.Load += new EventHandler(this.FrmNewVersionInfo_Load);
			this.Controls.SetChildIndex(this.btn_Upgrade, 0);
			this.Controls.SetChildIndex(this.btn_GetNewVersionInfo, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components = null;

		private RichTextBox richTextBox1;

		private Button btn_Upgrade;

		private Button btn_GetNewVersionInfo;

		private Panel panel1;

		private string NewVersionNo;

		private string NewVersionResult;

		private bool IsShowUpgradeButton;

		private TigerData.Client.Model.ClientDataModels.TigerSoftWareInfo NewSoftWare;
	}
}
