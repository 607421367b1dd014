/*
 * Tool kinds keyed by explicit numbers, so the order they are declared in carries no meaning.
 * Values run 1 to 26, but 14, 15 and 23 name no member.
 */
namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public enum OpenToolType
    {
        支付宝支付=1,
        微信支付 = 2,
        零钱包 = 3,
        翼支付 = 4,
        哪划算 = 5,
        积分付款 = 6,
        微手机助手 = 7,
        日结备份 = 8,
        移动和包支付 = 9,
        华联OK支付 = 10,
        手机助手系统 = 11,
        供应链管理系统 = 12,
        移动商务APP = 13,
        泰格PAY = 16,
        云闪付 = 17,
        微信扫码购 = 18,
        支付宝扫码购 = 20,
        安卓自助收银 = 19,
        安卓掌上收银 = 22,
        运营监控中心 = 21,
        前台随机中奖 = 24,
        电子发票开票 = 25,
        美团接口 = 26
    }

}
