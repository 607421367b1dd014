/*
 * Lists the payment methods a POS sale can take, each with a Chinese display description; four of
 * them also carry a Pos attribute linking the method to an EnumPosCommand value.
 */
using Globals.Attributes;
using System.ComponentModel;

namespace Globals.PosEnum {
    /// <summary>
    /// 付款方式
    /// </summary>
    public enum PosPayType {
        [Description("退款")]
        Refund = -1,
        [Description("储值卡")]
        CZK = 1,
        [Description("电子购物券")]
        DZQ = 2,
        [Description("纸质购物券")]
        GWQ = 3,
        [Description("积分付款")]
        JF = 4,
        [Description("零钱包")]
        LQB = 5,
        [Description("现金")]
        [Pos(EnumPosCommand.XJ)]
        XJ = 7,
        [Description("银行卡")]
        [Pos(EnumPosCommand.BankCard)]
        YHK = 8,
        [Pos(EnumPosCommand.AlipayPayment)]
        [Description("支付宝")]
        AliPay = 9,
        [Pos(EnumPosCommand.WeiXinPayment)]
        [Description("微信")]
        WeiXinPay = 10,
        [Description("其他")]
        QT = 99,
    }
}
