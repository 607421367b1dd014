using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：查询
    /// </summary>
    public class UQueryOption : UserControl
    {
        /// <summary>
        /// The page the tab shows next.
        /// </summary>
        public EventHandler NextAction;

        public UQueryOption()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UQueryOption";
            this.Size = new System.Drawing.Size(700, 400);
            this.ResumeLayout(false);
        }
    }
}
