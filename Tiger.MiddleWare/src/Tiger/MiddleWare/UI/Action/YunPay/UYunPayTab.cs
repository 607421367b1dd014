/*
 * Toolbar with two buttons that switch which view fills the host form's panel_main. Both buttons
 * call CheckControl with a view name. The base button passes a new UBaseSet, while the description
 * button passes null, so it can only show a view that is already in the panel.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.YunPay
{
    public partial class UYunPayTab : UserControl
    {
        public UYunPayTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string name = "panel_base";
            UBaseSet uControl = new UBaseSet() { Name = "panel_base",Dock=DockStyle.Fill };
            CheckControl(name, uControl);
        }

        private void CheckControl(string name ,Control uControl )
        {
            Form form = this.FindForm();
            if (form.Controls.ContainsKey("panel_main"))
            {
                Panel panel = (Panel)form.Controls.Find("panel_main", true).First();
                // When null is passed and no view of that name exists, visibility is left
                // unchanged.
                if (uControl == null && !panel.Controls.ContainsKey(name))
                {
                    return;
                }
                foreach (Control c in panel.Controls)
                {
                    if (c.Name == name)
                    {
                        c.Dock = DockStyle.Fill;
                        c.Visible = true;
                    }
                    else
                    {
                        c.Dock = DockStyle.None;
                        c.Visible = false;
                    }
                }
                // The view is added only on first use; later clicks keep the existing view and
                // ignore the newly built one.
                if (!panel.Controls.ContainsKey(name))
                    panel.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            CheckControl("panel_desc",null);
        }
    }
}
