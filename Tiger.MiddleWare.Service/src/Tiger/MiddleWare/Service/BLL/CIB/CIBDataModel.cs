using System.Data.SqlClient;
using System.Management;

namespace Tiger.MiddleWare.Service.BLL.CIB
{
    /// <summary>
    /// 兴业统一支付数据模型（结果通知）
    /// </summary>
    public class CIBPayResult
    {
        /*------------------统一下单回调开始-----------------------*/
        /// <summary>
        /// 状态码
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 状态信息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 支付流水号
        /// </summary>
        public string lowOrderId { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public string payMoney { get; set; }
        /// <summary>
        /// 支付账号
        /// </summary>
        public string account { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string upOrderId { get; set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public string payTime { get; set; }
        /// <summary>
        /// openId,该请求是微信公众号渠道的单时使用
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 订单的加密串
        /// </summary>
        public string sign { get; set; }
        /*------------------统一下单回调结束-----------------------*/

    }


    /// <summary>
    /// 查询结果通知数据模型
    /// </summary>
    public class CCBQueryResult
    {
        /// <summary>
        /// 结果JSON
        /// </summary>
        public string RESULT { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string ORDERID { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public string AMOUNT { get; set; }
        /// <summary>
        /// 等待时间
        /// </summary>
        public string WAITTIME { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public string ERRCODE { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG { get; set; }
        /// <summary>
        /// 签名数据
        /// </summary>
        public string SIGN { get; set; }
    }


    /// <summary>
    /// 退款结果通知数据模型
    /// </summary>
    public class CCBRefundResult
    {
        /// <summary>
        /// 结果
        /// </summary>
        public string RESULT { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string ORDERID { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string RECALL { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public string ERRCODE { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG { get; set; }
        /// <summary>
        /// 签名数据
        /// </summary>
        public string SIGN { get; set; }
    }
}
