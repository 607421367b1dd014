/*
 * Attachment kinds for sent data, numbered explicitly; 4, 5, 9 and 10 are unused.
 */
namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public enum SendDataAttachmentType
    {
        采购订单 = 1,
        采购入库单 = 2,
        采购退货单 = 3,
        批发订单 = 6,
        批发销售单 = 7,
        批发退货单 = 8,
        会员积分变动通知 = 11
    }
}
