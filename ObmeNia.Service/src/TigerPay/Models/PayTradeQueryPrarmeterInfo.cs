using System;

namespace TigerPay.Models
{
    /// <summary>
    /// A payment-state query sent to the TigerPay service (binary-serialized).
    /// </summary>
    [Serializable]
    public class PayTradeQueryPrarmeterInfo
    {
        public string AlipayPID { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
        public string CCBID { get; set; }
        public string KouBeiID { get; set; }
        public string PosID { get; set; }
        public string WechatSubMchID { get; set; }
        public string TradeNo { get; set; }
        public int QueryNumber { get; set; }
    }
}
