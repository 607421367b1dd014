namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Explicit values are stored or exchanged, so keep existing numbers unchanged.
    /// </summary>
    public enum SelfPosType
    {
        泰格自助收银 = 1,
        微信自助收银 = 2,
        支付宝自助收银 = 3,
        泰格掌上收银 = 4,
        泰格运营监控中心显示屏 = 5,
        泰格店内广告价格显示屏 = 6,
        泰格农贸市场档口显示屏 = 7,
        泰格配送中心显示屏 = 8

    }
}
