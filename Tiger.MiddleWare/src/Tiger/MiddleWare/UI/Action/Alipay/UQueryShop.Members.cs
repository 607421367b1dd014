using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// The shared helper under the name the shop-query page calls.
    /// </summary>
    public partial class UQueryShop : UserControl
    {
        private AlipayHelper AlipayHelper
        {
            get { return AlipayHelper._AlipayHelper; }
        }
    }
}
