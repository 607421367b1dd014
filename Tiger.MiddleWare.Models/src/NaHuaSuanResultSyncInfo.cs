using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 回调信息
    /// </summary>
    public class NaHuaSuanResultSyncInfo
    {
        /// <summary>
        /// The asynchronous payment notice. The constructor lets Newtonsoft.Json build it. Check
        /// errCode before trusting result, and keep the property names as they are so they still
        /// match the notice's fields.
        /// </summary>
        public NaHuaSuanResultSyncInfo() {
        }

        /// <summary>
        /// 返回码,“0000000”表示支付成功
        /// </summary>
        public int errCode { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string errMsg { get; set; }

        /// <summary>
        /// 返回本次交易的系统时间
        /// </summary>
        public string systemTime { get; set; }

        /// <summary>
        /// 纳华算支付返回订单信息
        /// </summary>
        public NaHuaSuanResultSyncOrderInfo result { get; set; }
    }
}
