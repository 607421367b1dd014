using System;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 付款信息
    /// </summary>
    [Serializable]
    public class PayResult
    {
        /// <summary>
        /// 支付状态
        /// </summary>
        public int pay_state { get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string flow_no { get; set; }

        /// <summary>
        /// 支付方式，CMPay 手机支付，CMQry 手机查询，Cancel 撤销
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 支付名称，如手机支付
        /// </summary>
        public string pay_name { get; set; }

        /// <summary>
        /// 第三方交易号
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 交易扩展字段, 如: HuaBanPayType  “8” 和包支付；“9” 微信和支付宝
        /// </summary>
        public string extend_params { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public string pay_time { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 错误信息，如任务执行出错时的出错信息
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 付款方用户号
        /// </summary>
        public string card_id { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string buyer { get; set; }
    }
}
