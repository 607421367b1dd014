/*
 * Switches which page fills the host form's pnl_Middle panel when a tab button is clicked. Each
 * handler names a page, builds a fresh control for it, and passes both to CheckControl.
 * CheckControl hides every other panel child and adds the new control only when no child has that
 * name yet.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TigerData.Client.Model;

namespace Tiger.MiddleWare.UI.Action.WechatScanCodeBuy
{
    public partial class UScanCodeBuyTab : UserControl
    {
        public UScanCodeBuyTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            var name = "base";
            // A new page is built on every click but kept only the first time; later clicks reuse
            // the page already in the panel.
            var uBaseSet = new UBaseSet { Name = "base", Dock = DockStyle.Fill };//第一次初始化
            CheckControl(name, uBaseSet);
        }
        private void CheckControl(string name, Control  uControl)
        {
            //是否存在
            if (FindForm().Controls.ContainsKey("pnl_Middle"))
            {
                var panel = (Panel)(FindForm().Controls.Find("pnl_Middle", true)).First();
                if (uControl == null && !panel.Controls.ContainsKey(name))
                {
                    return;
                }
                foreach (var controls in panel.Controls)//隐藏所有界面
                {
                    var cArray = (Control)controls;
                    if (cArray.Name != name)
                    {
                        cArray.Dock = DockStyle.None;
                        cArray.Visible = false;
                    }
                    else
                    {
                        cArray.Dock = DockStyle.Fill;
                        cArray.Visible = true;
                    }
                }
                // A newly added page skips the loop above, but it already has Dock Fill and starts
                // visible, so it shows while the others stay hidden.
                if (!panel.Controls.ContainsKey(name))//判断是否存在控件
                {
                    panel.Controls.Add(uControl);
                }
            }
        }
        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passes null, so no desc page is ever added, and the other pages stay as they are.
            CheckControl("desc", null);
        }

        private void UScanCodeBuyTab_Load(object sender, EventArgs e)
        {
            // Shows the base page as soon as the tab loads.
            btn_base_Click(null, null);
        }

        private void btn_vip_initSet_Click(object sender, EventArgs e)
        {
            var name = "vip_initSet";
            var uBaseSet = new UVipInitSet { Name = "vip_initSet", Dock = DockStyle.Fill };//第一次初始化
            CheckControl(name, uBaseSet);
        }
    }
}
