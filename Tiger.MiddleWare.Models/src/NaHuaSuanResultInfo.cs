using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The immediate reply to a payment request. Read data only when code signals waiting for
    /// payment, because a failed reply carries no data node.
    /// </summary>
    public class NaHuaSuanResultInfo
    {
        /// <summary>
        /// Needed so Newtonsoft.Json can build the reply before filling fields.
        /// </summary>
        public NaHuaSuanResultInfo() { 
        }

        /// <summary>
        /// 返回码 0030000 等待付款 0030002 付款失败 0000000表示交易成功
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 纳华算支付返回订单信息，返回码“0030000”时返回，返回码“0030002”时返回时无此节点
        /// </summary>
        public NaHuaSuanResultOrderInfo data { get; set; }
    }
}
