using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
	public class FrmChildBase : FrmNewBase
	{
		private IContainer components;

		public FrmChildBase()
		{
			InitializeComponent();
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmChildBase));
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BtnCloseVisible = true;
			BtnHelpVisible = true;
			BtnMinVisible = true;
			ClientSize = new Size(284, 261);
			Icon = (Icon)componentResourceManager.GetObject(GetResourceString(220));
			Name = GetResourceString(266);
			Text = GetResourceString(266);
			TsbVisible = true;
			ResumeLayout(false);
			PerformLayout();
		}

		private static string GetResourceString(int id)
		{
			return (string)zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
		}
	}
}
