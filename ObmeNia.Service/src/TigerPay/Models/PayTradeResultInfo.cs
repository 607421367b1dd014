using System;

namespace TigerPay.Models
{
    /// <summary>
    /// The TigerPay service's answer to a payment request.
    /// </summary>
    [Serializable]
    public class PayTradeResultInfo
    {
        public int PayState { get; set; }
        public PayType PayType { get; set; }
        public string TradeNo { get; set; }
        public string ExtendParams { get; set; }
        public string Msg { get; set; }
        public string Buyer { get; set; }
    }
}
