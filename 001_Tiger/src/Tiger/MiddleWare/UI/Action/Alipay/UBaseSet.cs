using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：基本配置
    /// </summary>
    public class UBaseSet : UserControl
    {
        /// <summary>
        /// The page the tab shows next.
        /// </summary>
        public EventHandler NextAction;

        public UBaseSet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UBaseSet";
            this.Size = new System.Drawing.Size(700, 400);
            this.ResumeLayout(false);
        }
    }
}
