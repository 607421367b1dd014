using System.ComponentModel;

namespace Globals.PosEnum
{
    /// <summary>
    /// Each number is set by hand and the list has gaps, for example 3 to 5 and 23 to 50, so
    /// casting an integer that falls in a gap gives an unnamed value rather than an error. A new
    /// command needs a number not already taken. The caption shown to the cashier comes from the
    /// DescriptionAttribute text and not the member name, so renaming a member leaves the caption
    /// unchanged, and editing the text changes what is displayed. Commands fall into numeric bands:
    /// item and order actions below 60, payment methods from 123 to 139, settings and help at 140
    /// and 160, customer, salesperson and warehouse entry from 171 to 173, and mode or menu
    /// switches at 990 and above. Code that checks for a band rather than a single value would need
    /// any new member to sit in the right range.
    /// </summary>
    public enum EnumPosCommand
    {
        /// <summary>
        /// 删除单条商品记录
        /// </summary>
        [DescriptionAttribute("删除单条商品记录")]
        DeleteCurrentItem = 1,
        /// <summary>
        /// 输入商码条码信息
        /// </summary>
        [DescriptionAttribute("输入商码条码信息")]
        Barcode = 2,
        /// <summary>
        /// 结算
        /// </summary>
        [DescriptionAttribute("结算")]
        Settle = 3,
        /// <summary>
        /// 修改商品数量
        /// </summary>
        [DescriptionAttribute("修改商品数量")]
        Quantity = 5,
        /// <summary>
        /// 修改商品单价
        /// </summary>
        [DescriptionAttribute("修改商品单价")]
        UnitPrice = 6,
        /// <summary>
        /// 输入商品货号
        /// </summary>
        [DescriptionAttribute("输入商品货号")]
        ItemNo = 7,
        /// <summary>
        /// 输入商品拼音码
        /// </summary>
        [DescriptionAttribute("输入商品拼音码")]
        Pym = 8,
        /// <summary>
        /// 打开开钱箱
        /// </summary>
        [DescriptionAttribute("打开开钱箱")]
        OpenDrawer = 11,
        /// <summary>
        /// 收银员日结交班
        /// </summary>
        [DescriptionAttribute("收银员日结交班")]
        HandOver = 12,
        /// <summary>
        /// 修改用户密码
        /// </summary>
        [DescriptionAttribute("修改用户密码")]
        ChangePassword = 13,
        /// <summary>
        /// 输入商品折扣
        /// </summary>
        [DescriptionAttribute("输入商品折扣")]
        Discount = 14,
        /// <summary>
        /// 商品退货
        /// </summary>
        [DescriptionAttribute("商品退货")]
        Return = 15,
        /// <summary>
        /// POS交易挂单
        /// </summary>
        [DescriptionAttribute("POS交易挂单")]
        Suspend = 16,
        /// <summary>
        /// 撤销POS商品
        /// </summary>
        [DescriptionAttribute("撤销POS商品")]
        CancelItem = 17,
        /// <summary>
        /// POS交易作废
        /// </summary>
        [DescriptionAttribute("POS交易作废")]
        CancelOrder = 18,
        /// <summary>
        /// 备注信息
        /// </summary>
        [DescriptionAttribute("备注信息")]
        Remark = 19,
        /// <summary>
        /// 查询历史交易
        /// </summary>
        [DescriptionAttribute("查询历史交易")]
        QueryOrder = 20,
        /// <summary>
        /// 还欠款
        /// </summary>
        [DescriptionAttribute("还欠款")]
        Repayment = 21,
        /// <summary>
        /// 预订单发货
        /// </summary>
        [DescriptionAttribute("预订单发货")]
        PreTradeSend = 22,
        /// <summary>
        /// 促销赠送
        /// </summary>
        [DescriptionAttribute("促销赠送")]
        GivingPresent = 23,
        /// <summary>
        /// 退出当前订单交易
        /// </summary>
        [DescriptionAttribute("退出当前订单交易")]
        ExitOrder = 50,
        /// <summary>
        /// POS交易挂单查询
        /// </summary>
        [DescriptionAttribute("POS交易挂单查询")]
        SuspendQuery = 59,
        /// <summary>
        /// 支付方式选择
        /// </summary>
        [DescriptionAttribute("支付方式选择")]
        PaymentMode = 123,
        /// <summary>
        /// 人民币支付
        /// </summary>
        [DescriptionAttribute("人民币支付")]
        XJ = 124,
        /// <summary>
        /// 储值卡
        /// </summary>
        [DescriptionAttribute("储值卡")]
        StoredValueCard = 125,
        /// <summary>
        /// 购物劵
        /// </summary>
        [DescriptionAttribute("购物劵")]
        Coupons = 126,
        /// <summary>
        /// 支付宝支付
        /// </summary>
        [DescriptionAttribute("支付宝支付")]
        AlipayPayment = 127,
        /// <summary>
        /// 微信支付
        /// </summary>
        [DescriptionAttribute("微信支付")]
        WeiXinPayment = 128,
        /// <summary>
        /// 银行卡
        /// </summary>
        [DescriptionAttribute("银行卡")]
        BankCard = 129,
        /// <summary>
        /// 积分付款
        /// </summary>
        [DescriptionAttribute("积分付款")]
        IntegralPayment = 137,
        /// <summary>
        /// 零钱包支付
        /// </summary>
        [DescriptionAttribute("零钱包支付")]
        WalletPayment = 138,
        /// <summary>
        /// 外卡
        /// </summary>
        [DescriptionAttribute("外卡")]
        ForeignCard = 139,
        /// <summary>
        /// 系统设置
        /// </summary>
        [DescriptionAttribute("系统设置")]
        SysSettings = 140,
        /// <summary>
        /// 功能键帮助
        /// </summary>
        [DescriptionAttribute("功能键帮助")]
        Help = 160,
        /// <summary>
        /// 输入客户会员卡号
        /// </summary>
        [DescriptionAttribute("输入客户会员卡号")]
        VIPCard = 171,
        /// <summary>
        /// 输入业务员
        /// </summary>
        [DescriptionAttribute("输入业务员")]
        SaleMan = 172,
        /// <summary>
        /// 输入仓库
        /// </summary>
        [DescriptionAttribute("输入仓库")]
        Depot = 173,
        /// <summary>
        /// 功能键切换
        /// </summary>
        [DescriptionAttribute("功能键切换")]
        FunctionState = 990,
        /// <summary>
        /// 交易类型
        /// </summary>
        [DescriptionAttribute("交易类型")]
        TradeType = 998,
        /// <summary>
        /// 功能选择
        /// </summary>
        [DescriptionAttribute("功能选择")]
        FunChoose = 999
    }

    /// <summary>
    /// The numbers here do not follow severity order, since Error is 1 and falls between Debug and
    /// Info. Filtering logs with greater-than or less-than on these values will not pick out the
    /// more serious entries.
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Debug is zero, so an unset LogType field reads as Debug.
        /// </summary>
        Debug=0,
        Error=1,
        Info=2
    }
}
