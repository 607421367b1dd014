using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// A page of the Alipay tab that names the page shown after it.
    /// </summary>
    public class UAlipayPage : UserControl
    {
        /// <summary>
        /// The page the tab shows next.
        /// </summary>
        public EventHandler NextAction;

        protected UAlipayPage(string name)
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = name;
            this.Size = new System.Drawing.Size(700, 400);
            this.ResumeLayout(false);
        }
    }
}
