using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 支付宝相关服务端调用
    /// </summary>
    public static class AlipayHelper
    {
        /// <summary>
        /// Asks the cloud service to add the other-ISV pay authorisation for the shop, over HTTPS
        /// when the settings say so.
        /// </summary>
        public static W82NewRetMsg AddAlipayOtherISVShopPayAuth(GlobalHelper global, string shopID, MiddleWareArgs args)
        {
            return global.TigerDataHelper.AddAlipayOtherISVShopPayAuth(shopID, args.HttpsTls);
        }
    }
}
