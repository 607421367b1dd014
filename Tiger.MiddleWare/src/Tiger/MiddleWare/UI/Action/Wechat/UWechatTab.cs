/*
 * Shows a tab strip whose buttons swap pages inside a panel named "cusPanel1" on the host form,
 * using each button's name as the key of the page it shows. On load the base settings page is
 * shown. CheckControl shows the page whose name matches, hides and undocks every other child of
 * that panel, and adds the page the first time.
 */
using System;

using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Wechat
{
    public partial class UWechatTab : UserControl
    {
        public UWechatTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            var name = "btn_base";
            var uControl = new UBaseSet();
            uControl.Name = "btn_base";
            uControl.Dock = DockStyle.Fill;
            CheckControl(name, uControl);
        }

        /// <summary>
        /// 检测Controls
        /// </summary>
        /// <param name="name"></param>
        /// <param name="uControl"></param>
        private void CheckControl(string name, Control uControl)
        {
            // Returns quietly when the form has no direct child named "cusPanel1".
            if (!this.FindForm().Controls.ContainsKey("cusPanel1"))
            {
                return;
            }
            var pnl = (Panel)this.FindForm().Controls.Find("cusPanel1", true).First();
            // A null control can only reveal a page already in the panel, so the interface notes
            // page shows nothing until one named "btn_desc" has been added elsewhere.
            if (uControl == null && !pnl.Controls.ContainsKey(name))
            {
                return;
            }
            foreach (System.Windows.Forms.Control item in pnl.Controls)
            {
                if (item.Name == name)
                {
                    item.Dock = DockStyle.Fill;
                    item.Visible = true;
                }
                else
                {
                    item.Dock = DockStyle.None;
                    item.Visible = false;
                }
            }
            // Adding after the loop keeps the new page docked and visible; later base clicks build
            // a fresh UBaseSet that is discarded here.
            if (!pnl.Controls.ContainsKey(name))
            {
                pnl.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            var name = "btn_desc";
            CheckControl(name, null);
        }

        private void UWechatTab_Load(object sender, EventArgs e)
        {
            // Opens the base settings page as soon as the control loads.
            btn_base_Click(null, null);
        }
    }
}
