/*
 * Switches which child fills the form's "paneBase" panel: each button names a child, and
 * CheckControl shows and docks that one, hides and undocks the rest, and adds the given control
 * only when no child of that name exists yet.
 */
using System;
using System.Linq;
using System.Windows.Forms;
 
namespace Tiger.MiddleWare.UI.Action.DaysumBak
{
    public partial class UDaysumBakTab : UserControl
    {
        public UDaysumBakTab()
        {
            InitializeComponent();
        }
 
        private void btn_base_Click(object sender, EventArgs e)
        {
            string name = "UBaseSet";
            UBaseSet tempControl = new UBaseSet();
            tempControl.Name = "UBaseSet";
            tempControl.Dock = DockStyle.Fill;
            CheckControl(name, tempControl);
        }
 
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey checks only the form's direct children, so if paneBase is nested inside
            // another control, both buttons do nothing.
            if (!this.FindForm().Controls.ContainsKey("paneBase"))
                return;

            var baseControl = (Panel)this.FindForm().Controls.Find("paneBase", true).First();
            // Without this guard, a null control with no matching child would hide every child and
            // then be added to the panel.
            if (uControl == null && !baseControl.Controls.ContainsKey(name))
            {
                return;
            }
 
            foreach (var control in baseControl.Controls)
            {
                var ucon = ((Control)control);
                if (ucon.Name == name)
                {
                    ucon.Dock = DockStyle.Fill;
                    ucon.Visible = true;
                }
                else
                {
                    ucon.Dock = DockStyle.None;
                    ucon.Visible = false;
                }
            }
 
            // On a second base click the existing UBaseSet is shown again and the newly built
            // instance is not added.
            if (!baseControl.Controls.ContainsKey(name))
            {
                baseControl.Controls.Add(uControl);
            }
        }
 
        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Passing null shows a child named "UBank" only when one already exists in the
            // panel; otherwise the panel is left as it is.
            this.CheckControl("UBank", null);
        }
    }
}
