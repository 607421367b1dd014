using System;

namespace TigerPay.Models
{
    /// <summary>
    /// A payment request sent to the TigerPay service (binary-serialized).
    /// </summary>
    [Serializable]
    public class PayTradeParameterInfo
    {
        public string AlipayPID { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
        public string CCBID { get; set; }
        public string FlowNo { get; set; }
        public string KouBeiID { get; set; }
        public string OperTime { get; set; }
        public decimal PayAmount { get; set; }
        public string PayCode { get; set; }
        public string PosID { get; set; }
        public string WechatSubMchID { get; set; }
        public string Sign { get; set; }
    }
}
