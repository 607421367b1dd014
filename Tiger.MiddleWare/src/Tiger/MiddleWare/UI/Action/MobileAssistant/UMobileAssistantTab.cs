/*
 * Switches which view fills the hosting form's "panel_right" panel. Both buttons route through
 * CheckControl, which shows and docks the child whose name matches and hides every other child; on
 * load the settings view is selected. The description button passes null, so it can only show a
 * view already in the panel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.MobileAssistant
{
    public partial class UMobileAssistantTab : UserControl
    {
        public UMobileAssistantTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string actionName = "UBaseSet";
            UBaseSet action = new UBaseSet();
            action.Name = "UBaseSet";
            action.Dock = System.Windows.Forms.DockStyle.Fill;
            CheckControl(actionName, action);
        }

        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey checks only the form's direct children, while Find searches nested ones,
            // so the panel must sit directly on the form.
            if (FindForm().Controls.ContainsKey("panel_right"))
            {
                Panel panel = FindForm().Controls.Find("panel_right", true).First() as Panel;
                if (uControl == null && !panel.Controls.ContainsKey(name))
                {
                    return;
                }
                // For name "UBaseSet" with both views present, UBaseSet becomes docked Fill and
                // visible while the description view is undocked and hidden.
                foreach (Control item in panel.Controls)
                {
                    if (item.Name == name)
                    {
                        item.Dock = System.Windows.Forms.DockStyle.Fill;
                        item.Visible = true;
                    }
                    else
                    {
                        item.Dock = System.Windows.Forms.DockStyle.None;
                        item.Visible = false;
                    }

                }
                // Adds the control only on first use; later clicks reuse the existing instance and
                // discard the new one. A null control is never added, so the description panel must
                // already be present.
                if (!panel.Controls.ContainsKey(name))
                {
                    panel.Controls.Add(uControl);
                }
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            CheckControl("UMobileAssistantDescription", null);
        }

        private void UMobileAssistantTab_Load(object sender, EventArgs e)
        {
            // Null arguments are fine because the handler ignores them, and this makes settings
            // the default view.
            btn_base_Click(null, null);
        }
    }
}
