/*
 * Swaps which child of a host panel on the parent form is shown. The base button builds a new
 * UBaseSet on each click and passes it to CheckControl. The desc button passes null, so it can
 * only re-show a control that is already there.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.NHS
{
    public partial class UNHSTab : UserControl
    {
        public UNHSTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string name = LoadString(50238);
            UBaseSet baseSet = new UBaseSet();
            baseSet.Name = LoadString(50238);
            baseSet.Dock = DockStyle.Fill;
            CheckControl(name, baseSet);
        }

        /// <summary>
        /// Fills and shows the panel child whose Name equals name and hides the others. It relies
        /// on FindForm returning a form.
        /// </summary>
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey checks only the form's direct children, while Find searches the whole
            // tree, so the panel must sit directly on the form.
            if (!FindForm().Controls.ContainsKey(LoadString(41658)))
            {
                return;
            }

            Panel panel = (Panel)FindForm().Controls.Find(LoadString(41658), true).First<Control>();
            // With no new control and no matching child, the method returns and the panel is left
            // untouched.
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return;
            }
            // If the panel holds A and B and name is B, B is docked Fill and shown, while A is
            // undocked and hidden.
            foreach (Control control in panel.Controls)
            {
                if (control.Name == name)
                {
                    control.Dock = DockStyle.Fill;
                    control.Visible = true;
                }
                else
                {
                    control.Dock = DockStyle.None;
                    control.Visible = false;
                }
            }

            // Adding the control after the loop keeps it from being hidden. If a child with that
            // name already exists, the new control is never added.
            if (!panel.Controls.ContainsKey(name))
            {
                panel.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            this.CheckControl(LoadString(2424), null);
        }

        private static string LoadString(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }
    }
}
