using System.Collections.Generic; 
using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    ///  纳华算支付参数
    /// </summary>
    public class NaHuaSuanPayParameterInfo
    {
        /// <summary>
        /// The parameterless constructor lets Newtonsoft.Json create the request and fill it by
        /// property name. The lower-camel property names are written out unchanged as the field
        /// names, so renaming a property changes the request the provider receives. The amount is
        /// in yuan, not cents.
        /// </summary>
        public NaHuaSuanPayParameterInfo() {

        }

        /// <summary>
        /// 版本
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 商户编号
        /// </summary>
        public string merchantId { get; set; }

        /// <summary>
        /// 签名方式
        /// </summary>
        public string signType { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }

        /// <summary>
        /// 后台地址
        /// </summary>
        public string backendurl { get; set; }

        /// <summary>
        /// 付款码
        /// </summary>
        public string authCode { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string outOrderNo { get; set; }

        /// <summary>
        /// 支付金额（单位：元）
        /// </summary>
        public decimal totalMoney { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string subject { get; set; }

        /// <summary>
        /// 订单商品详情
        /// </summary>
        public List<NaHuaSuanGoodInfo> goodsDetail { get; set; }

        /// <summary>
        /// 支付倒计时时间
        /// </summary>
        public int payExpired { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string storeId { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string terminalId { get; set; }

        /// <summary>
        /// 扫码员工编号
        /// </summary>
        public string operatorId { get; set; }
    }
}
