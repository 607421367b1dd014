using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：上传图片
    /// </summary>
    public class UUpLoadImage : UserControl
    {
        /// <summary>
        /// The page the tab shows next.
        /// </summary>
        public EventHandler NextAction;

        public UUpLoadImage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UUpLoadImage";
            this.Size = new System.Drawing.Size(700, 400);
            this.ResumeLayout(false);
        }
    }
}
