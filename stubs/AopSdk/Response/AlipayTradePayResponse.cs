// Stands in for Aop.Api.Response.AlipayTradePayResponse of the Alipay SDK (AopSdk).
using System.Collections.Generic;
using Aop.Api.Domain;
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.trade.pay.
    /// </summary>
    public class AlipayTradePayResponse : AopResponse
    {
        [JsonProperty("trade_no")]
        public string TradeNo { get; set; }

        [JsonProperty("out_trade_no")]
        public string OutTradeNo { get; set; }

        [JsonProperty("buyer_logon_id")]
        public string BuyerLogonId { get; set; }

        [JsonProperty("buyer_user_id")]
        public string BuyerUserId { get; set; }

        [JsonProperty("fund_bill_list")]
        public List<TradeFundBill> FundBillList { get; set; }
    }
}
