using System;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.OpenedFunctionCheck
{
    /// <summary>
    /// 功能测试窗口：放入所测功能的测试页
    /// </summary>
    public class FrmFunctionTest : FrmNewBase
    {
        private Panel panel_test;

        /// <summary>
        /// UMPay has a test page (UUMPay); the other functions show the dialog with its title only.
        /// </summary>
        public FrmFunctionTest(OpenToolType functionType, string title) : this(functionType.ToString(), title)
        {
            if (functionType == OpenToolType.移动和包支付)
            {
                this.panel_test.Controls.Add(new UUMPay() { Dock = DockStyle.Fill });
            }
        }

        public FrmFunctionTest(string functionName, string title)
        {
            InitializeComponent();
            this.Text = title;
        }

        private void InitializeComponent()
        {
            this.panel_test = new Panel();
            this.SuspendLayout();
            this.panel_test.Dock = DockStyle.Fill;
            this.panel_test.Name = "panel_test";
            this.BtnCloseIsExit = true;
            this.BtnCloseVisible = true;
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.panel_test);
            this.panel_test.BringToFront();
            this.Name = "FrmFunctionTest";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TsbVisible = true;
            this.ResumeLayout(false);
        }
    }
}
