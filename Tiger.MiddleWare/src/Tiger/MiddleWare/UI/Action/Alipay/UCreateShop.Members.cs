using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// The names the create-shop page calls besides its own handlers.
    /// </summary>
    public partial class UCreateShop : UserControl
    {
        /// <summary>
        /// The shared Alipay helper.
        /// </summary>
        private AlipayHelper AlipayHelper
        {
            get { return AlipayHelper._AlipayHelper; }
        }

        private void ShowMsgTip(string text)
        {
            MessageBox.Show(text);
        }

        /// <summary>
        /// Waits for the new shop's id after it was sent for review.
        /// </summary>
        private void MonitorStatus()
        {
            GetShopID();
        }
    }
}
