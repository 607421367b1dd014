using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 回调订单信息
    /// </summary>
    public class NaHuaSuanResultSyncOrderInfo
    {
        /// <summary>
        /// Amounts here are in yuan. Keep tradeNo and orderNum together to match a notice to the
        /// provider's records, and read payAdFee alongside payAmount.
        /// </summary>
        public NaHuaSuanResultSyncOrderInfo() { 
        }

        /// <summary>
        /// 支付金额（单位：元）
        /// </summary>
        public decimal payAmount { get; set; }

        /// <summary>
        /// 纳华算侧交易号
        /// </summary>
        public string tradeNo { get; set; }

        /// <summary>
        /// 支付扣点
        /// </summary>
        public decimal payAdFee { get; set; } 

        /// <summary>
        /// 纳华算侧订单号
        /// </summary>
        public string orderNum { get; set; } 
    }
}
