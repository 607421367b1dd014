/*
 * Switches which invoice settings page the form's "uContent_view" panel shows. Each button handler
 * builds a page with a fixed name and passes it to CheckControl. CheckControl shows the panel
 * child with that name, hides and undocks all others, and adds the page only when no child has
 * that name. Loading the control opens the first page.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Invoice
{
    public partial class UBaseTab : UserControl
    {
        public UBaseTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            string Name = "UBaseSet";
            Invoice.UBaseSet uUMbaseSet = new Invoice.UBaseSet();
            uUMbaseSet.Name = "UBaseSet";
            uUMbaseSet.Dock = DockStyle.Fill;
            CheckControl(Name, uUMbaseSet);
        }

        /// <summary>
        /// 显示控件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="uControl"></param>
        private void CheckControl(string name, Control uControl)
        {
            Panel Mainpanel;
            // This checks only the form's direct children for the panel, while Find also searches
            // nested controls. FindForm must return a form, so this runs only once the control
            // sits on one.
            if (this.FindForm().Controls.ContainsKey("uContent_view"))
            {
                Mainpanel = (Panel)this.FindForm().Controls.Find("uContent_view", true).First();
                // With no page to add and none by that name present, the panel is left as it was.
                if (uControl == null && !Mainpanel.Controls.ContainsKey(name))
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // The new page is added after this loop, so it keeps the Fill dock its caller set.
            foreach (Control c in Mainpanel.Controls)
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

            // An existing page with this name is reused, and the freshly built uControl is not
            // added.
            if (!Mainpanel.Controls.ContainsKey(name))
            {
                Mainpanel.Controls.Add(uControl);

            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passing null only shows a page already in the panel under this name; nothing is
            // created here.
            CheckControl("UUMDesca45Y96", null);
        }

        private void UUMpayTab_Load(object sender, EventArgs e)
        {
            // The settings page opens when the control loads.
            btn_base_Click(null, null);
        }

        private void btn_item_tax_no_Click(object sender, EventArgs e)
        {
            string Name = "UItemTaxSet";
            Invoice.UItemTaxSet theUserControl = new Invoice.UItemTaxSet();
            theUserControl.Name = "UItemTaxSet";
            theUserControl.Dock = DockStyle.Fill;
            CheckControl(Name, theUserControl);
        }
    }
}
