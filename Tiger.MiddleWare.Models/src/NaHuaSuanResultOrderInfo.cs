using System;
using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class NaHuaSuanResultOrderInfo
    {
        /// <summary>
        /// Order details inside the immediate reply. payState maps onto the PayState enum, so its
        /// numeric values must follow the states listed below. createDate is parsed by
        /// Newtonsoft.Json from the reply text.
        /// </summary>
        public NaHuaSuanResultOrderInfo() { 
        }

        /// <summary>
        /// 订单状态 0等待支付 1支付成功 2支付中（场景订单无此状态）3支付失败
        /// </summary>
        public PayState payState { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string outOrderNo { get; set; }

        /// <summary>
        /// 纳华算订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchantId { get; set; }

        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime createDate { get; set; }

        /// <summary>
        /// 支付金额（单位：元）
        /// </summary>
        public decimal totalMoney { get; set; }
    }
}
