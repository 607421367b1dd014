using System;

namespace TigerPay.Models
{
    /// <summary>
    /// The TigerPay service's answer to a payment-state query.
    /// </summary>
    [Serializable]
    public class PayTradeQueryResult
    {
        public int PayState { get; set; }
        public string Msg { get; set; }
    }
}
