/*
 * A user control with two buttons that choose which child control is shown in the hosting form's
 * "panelSub" panel. On load it reads three system options; if all are empty it shows a message and
 * closes the form, otherwise it runs the first button's handler. That handler requires the
 * "ramoSaleSystem" option to be "DH", builds a UBaseSet and passes it to CheckControl.
 * CheckControl shows the panel child with the given name, hides the rest and adds the new control
 * only when no child has that name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.LQB
{
    public partial class ULQBTab : UserControl
    {
        public ULQBTab()
        {
            InitializeComponent();
        }

        private void btn_base_Click(object sender, EventArgs e)
        {
            try
            {
                var name = GlobalHelper._Global.GetSysOptionValue("ramoSaleSystem", "");
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show("门店进销存设置的名称异常");
                    return;
                }

                if (name != "DH")
                {
                    MessageBox.Show("门店进销存设置的名称异常");
                    return;
                }

                var n = "ucDesign";
                var uDesign = new UBaseSet();
                uDesign.Name = "ucDesign";
                uDesign.Dock = DockStyle.Fill;
                // If the panel already holds a child named "ucDesign", that child is shown and
                // this new instance is not added.
                CheckControl(n, uDesign);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey looks only at the form's direct children, while Find below searches
            // nested ones too, so "panelSub" must sit directly on the form.
            if (!this.FindForm().Controls.ContainsKey("panelSub"))
            {
                return;
            }
            var uc = (Panel)this.FindForm().Controls.Find("panelSub", true).First();
            // With a null control, nothing changes unless a child with this name already exists.
            if (uControl == null && !uc.Controls.ContainsKey(name))
            {
                return;
            }
            // For example, with children ucDesign and ucDVDesign and name "ucDVDesign", ucDVDesign
            // is filled and shown, and ucDesign is hidden with Dock None.
            foreach (Control item in uc.Controls)
            {
                if (item.Name == name)
                {
                    item.Dock = DockStyle.Fill;
                    item.Visible = true;
                    continue;
                }
                item.Dock = DockStyle.None;
                item.Visible = false;
            }
            // The add comes after the loop, so a newly added control keeps the Dock and visibility
            // its caller set.
            if (!uc.Controls.ContainsKey(name))
            {
                uc.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            var n = "ucDVDesign";
            // Passing null means this button only reveals an existing "ucDVDesign" child and never
            // creates one.
            CheckControl(n, null);
        }

        private void ULQBTab_Load(object sender, EventArgs e)
        {
            try
            {
                // The form stays open if any one of the three options is non-empty; it closes only
                // when all three are empty.
                var netbarStart = GlobalHelper._Global.GetSysOptionValue("manage_netbar_startmode","");
                if (string.IsNullOrEmpty(netbarStart))
                {
                    var netbarLogin = GlobalHelper._Global.GetSysOptionValue("manage_netbar_login", "");
                    if (string.IsNullOrEmpty(netbarLogin))
                    {
                        var directlogin = GlobalHelper._Global.GetSysOptionValue("manage_directlogin", "");
                        if (string.IsNullOrEmpty(directlogin))
                        {
                            MessageBox.Show("門店端详情页不允许打开");
                            var form = this.FindForm();
                            if (form != null) form.Close();
                            return;
                        }
                    }
                }
                // The handler has its own try/catch, so its errors are shown there and do not
                // reach the catch below.
                btn_base_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                var owner = this.FindForm();
                if (owner != null) owner.Close();
            }
        }
    }
}
