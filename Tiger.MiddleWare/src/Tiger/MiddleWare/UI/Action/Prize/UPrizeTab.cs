/*
 * A two-button tab strip that swaps which child control fills the host form's "pnl_Down" panel. On
 * load it checks three option values and closes the form when all are empty, then opens the base
 * settings view. Both buttons go through CheckControl, which shows the named child, hides every
 * other child and adds the given control only when no child has that name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Prize
{
    public partial class UPrizeTab : UserControl
    {
        public UPrizeTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty Act_ID and the specific value tested next both block the view with the
                // same message.
                string act = GlobalHelper._Global.GetSysOptionValue("Act_ID", "");
                if (string.IsNullOrEmpty(act))
                {
                    MessageBox.Show("请先选择相应的活动编码!");
                    return;
                }
                else if (act == "运行环境")
                {
                    MessageBox.Show("请先选择相应的活动编码!");
                    return;
                }
                // A new UBaseSet is built on every click, but if a child named "UBaseSet" already
                // exists, that one is shown and this instance is never added.
                UBaseSet uc = new UBaseSet();
                uc.Name = "UBaseSet";
                uc.Dock = DockStyle.Fill;
                CheckControl("UBaseSet", uc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 检查指定控件是否已经存在，存在则显示该控件并隐藏其它控件，否则添加该控件
        /// </summary>
        private void CheckControl(string name, Control uControl)
        {
            Panel pan = null;
            // ContainsKey checks only the form's direct children, so nothing happens unless
            // pnl_Down sits directly on the form.
            if (this.FindForm().Controls.ContainsKey("pnl_Down"))
            {
                pan = (Panel)(this.FindForm().Controls.Find("pnl_Down", true).First());
                // With a null control and no matching child, this returns before any child is
                // hidden.
                if (uControl == null && !pan.Controls.ContainsKey(name))
                {
                    return;
                }
                foreach (Control ctl in pan.Controls)
                {
                    if (ctl.Name == name)
                    {
                        ctl.Dock = DockStyle.Fill;
                        ctl.Visible = true;
                        continue;
                    }
                    else
                    {
                        ctl.Dock = DockStyle.None;
                        ctl.Visible = false;
                    }
                }
                // Adding happens after the loop, so the new control is not hidden by it and keeps
                // the Fill dock set by the caller.
                if (!pan.Controls.ContainsKey(name))
                {
                    pan.Controls.Add(uControl);
                }
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passing null only reveals an existing "UPrizeSetup" child and never creates one.
            CheckControl("UPrizeSetup", null);
        }

        private void UIntegralPayTab_Load(object sender, EventArgs e)
        {
            try
            {
                // A non-empty IsSupper skips the check; otherwise Arg_PrizeType or IsPrizeAdmin
                // must be non-empty.
                if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("IsSupper", "")))
                {
                    if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("Arg_PrizeType", ""))
                        && string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("IsPrizeAdmin", "")))
                    {
                        MessageBox.Show("~该功能暂时对非超级管理员不开放！");
                        this.FindForm().Close();
                    }
                }
                // The handler ignores its arguments, so nulls are passed.
                btn_base_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.FindForm().Close();
            }
        }
    }
}
