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
        泰格配送中心显示屏 = 8,
        // The names the service uses. A licence serial starting 00N registers type N
        // (CheckSelfPosRegister), and 005-008 are the OMC screens OmcChange looks up.
        BackgroundManage = 泰格自助收银,
        FormOneEnter = 微信自助收银,
        BackgroundManage1 = 支付宝自助收银,
        SelfPosManager = 泰格掌上收银,
        IO = 泰格运营监控中心显示屏,
        FormOneManager = 泰格店内广告价格显示屏,
        FormOneEnter1 = 泰格农贸市场档口显示屏,
        Message = 泰格配送中心显示屏,
        Omc = 泰格运营监控中心显示屏,
        Onlybutton = 泰格店内广告价格显示屏,
        Omcplay = 泰格农贸市场档口显示屏,
        OnlybuttonPlay = 泰格配送中心显示屏,
        // Self-checkout payment kinds ("pos", "wechat", "alipay") and the handheld ("手持").
        Pos = 泰格自助收银,
        Wechat = 微信自助收银,
        Alipay = 支付宝自助收银,
        Phone = 泰格掌上收银,
        // The number the client sends as SelfPosType in a payment query.
        MYJ = 0,
        ObmeNia = 1,
        Pipipay = 3,
        leshuaZFB = 5,
        // Types no caller ties to a number: values of their own, which no licence serial
        // registers, so their licence checks refuse.
        Bank = 9,
        MOB = 10,
        PAD = 11,
        PC = 12,
        iAppZhongBao = 13,
        iAppBaiBao = 14,
        iAppObdaVio = 15,
        iAppOther = 16
    }
}
