/*
 * Numbers the operator rights a POS user can hold, from 1 to 24, each with a Chinese description
 * for display.
 */
namespace Globals.PosEnum {
    using System.ComponentModel;

    public enum StandardUserPosRights {

        #region 权限

        /// <summary>
        /// Values start at 1, so a default-initialized StandardUserPosRights of 0 matches no named
        /// right.
        /// </summary>
        [Description("退货权限")]
        ReturnItem = 1,

        [Description("整单取消")]
        CancelOrder = 2,

        [Description("单笔取消")]
        CancelRecord = 3,

        [Description("整单折扣")]
        DiscountOrder = 4,

        [Description("单笔折扣")]
        DiscountRecord = 5,

        [Description("会员卡")]
        MemberCard = 6,

        [Description("免费赠送")]
        GivingPresent = 7,

        [Description("开钱箱")]
        OpenDrawer = 8,

        [Description("前台日结")]
        DayProcedure = 9,

        /// <summary>
        /// This right is separate from DayProcedure, so holding one does not grant the other.
        /// </summary>
        [Description("高级日结")]
        SuperDayProcedure = 10,

        [Description("未笔作废")]
        CancelLast = 11,

        [Description("现金收支")]
        CashInOutFlag = 12,

        [Description("前台盘点")]
        StockCheck = 13,

        [Description("销售挂单")]
        SuspendOrder = 14,

        [Description("销售换货")]
        Replace = 15,

        [Description("重打小票")]
        PrintBill = 16,

        [Description("修改口令")]
        ChangePassword = 17,

        [Description("查询历史交易")]
        QueryHistoryTransactions = 18,

        [Description("前台设置")]
        ChangeLocalSettings = 19,

        [Description("积分冲减")]
        ReduceIntegral = 20,

        [Description("修改会员")]
        ModifiedMember = 21,

        [Description("手工录入商品")]
        ManualInputItemNo = 22,

        [Description("商品查询")]
        ItemQuery = 23,

        /// <summary>
        /// This right covers going back from the settle screen to the sale entry screen.
        /// </summary>
        [Description("结算返回销售")]
        EscToSaleFromSettle = 24,

        #endregion
    }
}
