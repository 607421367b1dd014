using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 功能开启窗口：上边是功能的菜单页，下边是菜单页打开的设置页
    /// </summary>
    public class FrmOpenOption : FrmNewBase
    {
        /// <summary>
        /// The names under which the tabs look up the page panel on their form; each is a panel of
        /// its own, and the one a tab fills comes to the front. "41658" is the name the UMPay tab
        /// gets from the hidden-string stand-in.
        /// </summary>
        private static readonly string[] PagePanelNames =
        {
            "panel_main", "Panel_uc", "uContent_view", "pan_right", "Dialog", "pnl_Middle", "Panel_Customer", "paneBase",
            "pnl_Down", "pan_box", "panel_right", "cusPanel1", "panTop", "panel1", "panel2", "panel_action", "panelSub", "pnMain", "form", "41658"
        };

        private Label lb_remark;
        private Control openTab;

        public FrmOpenOption(Control openTab, string remark, string title)
        {
            InitializeComponent();
            this.Text = title;
            this.lb_remark.Text = remark;
            this.lb_remark.Visible = !string.IsNullOrEmpty(remark);
            // The tabs are rows of buttons: on top, the pages below.
            this.openTab = openTab;
            openTab.Dock = DockStyle.Top;
            this.Controls.Add(openTab);
            openTab.BringToFront();
            this.lb_remark.BringToFront();
            foreach (string name in PagePanelNames)
            {
                Panel panel = new Panel();
                panel.Name = name;
                panel.Dock = DockStyle.Fill;
                panel.ControlAdded += new ControlEventHandler(this.PagePanel_ControlAdded);
                this.Controls.Add(panel);
                panel.BringToFront();
            }
        }

        private void PagePanel_ControlAdded(object sender, ControlEventArgs e)
        {
            ((Control)sender).BringToFront();
        }

        /// <summary>
        /// The tab is taken out before the form goes, so a tab kept by its function lives on for
        /// the next opening.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.Controls.Remove(this.openTab);
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.lb_remark = new Label();
            this.SuspendLayout();
            this.lb_remark.Dock = DockStyle.Top;
            this.lb_remark.Name = "lb_remark";
            this.lb_remark.Size = new Size(800, 24);
            this.lb_remark.TextAlign = ContentAlignment.MiddleLeft;
            this.BtnCloseIsExit = true;
            this.BtnCloseVisible = true;
            this.ClientSize = new Size(1000, 620);
            this.Controls.Add(this.lb_remark);
            this.Name = "FrmOpenOption";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TsbVisible = true;
            this.ResumeLayout(false);
        }
    }
}
